/*
 * Plays the ready/fight intro before a battle and reports its end through endTweenSignal. init
 * starts the slide-in tweens, fills both critter names from the roster, mirrors the player
 * portrait and disables the battle UI's main, skip and fast-forward colliders; OnClickCollider
 * turns them back on. In a standalone battle the intro is hidden and ends after two seconds.
 * Otherwise the public OnFinishReady, OnFinishPreVs and OnFinishTween steps advance it when they
 * are invoked.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
    public class BattleUICountdownView : View
    {
        private BattleUIView battleUIScript;
        [SerializeField]
        UISprite readySprite;
        [SerializeField]
        UISprite fightSprite;
        [SerializeField]
        UITexture playerTexture;
        [SerializeField]
        UITexture compTexture;
        [SerializeField]
        TweenPosition playerTween;
        [SerializeField]
        TweenPosition compTween;
        [SerializeField]
        UISprite spriteCollider;
        [SerializeField]
        GameObject tapToStart;

        internal Signal endTweenSignal = new Signal();

        [Inject]
        public SoundEffectSignal soundEffect { get; set; }

        [Inject]
        public IBattleConfig battleConfig { get; set; }

        internal void init()
        {
            if( playerTween ) {
                playerTween.ResetToBeginning();
                playerTween.PlayForward();
            }
            if( compTween ) {
                compTween.ResetToBeginning();
                compTween.PlayForward();
            }

            // Index 0 of crittersRoster and currentFighterIndices is the left side and index 1 the
            // right side; each fighter index selects the active critter from that side's roster.
            leftCritterNameLbl.text = battleConfig.crittersRoster[0][battleConfig.currentFighterIndices[0]].name;
            var fliped = playerTexture.transform.localScale;
            // Negating x mirrors the portrait, and each call to init flips it once more.
            fliped.x *= -1;
            playerTexture.transform.localScale = fliped;

            rightCritterNameLbl.text = battleConfig.crittersRoster[1][battleConfig.currentFighterIndices[1]].name;

            if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                foreach (Transform child in transform)
                {
                    child.gameObject.SetActive(false);
                }
                // With the children hidden and the Animator off, only the delay coroutine ends the
                // intro.
                GetComponent<Animator>().enabled = false;
                StartCoroutine("StandaloneBattleStartDelay");
            }

            // init assumes a BattleUIView exists in the scene, whereas OnClickCollider checks for
            // null first.
            battleUIScript = FindObjectOfType(typeof(BattleUIView)) as BattleUIView;
            battleUIScript.mainButton.GetComponent<BoxCollider>().enabled = false;
            battleUIScript.skipCollider.GetComponent<BoxCollider>().enabled = false;
            battleUIScript.fforwardCollider.GetComponent<BoxCollider>().enabled = false;
        }

        IEnumerator StandaloneBattleStartDelay()
        {
            yield return new WaitForSeconds(2f);
            OnFinishTween();
        }

        public void CollideSound(){
            soundEffect.Dispatch(SOUND_TYPES.BATTLE_VS_COLLIDE);
        }

        public void OnFinishReady()
        {
            NGUITools.SetActive(readySprite.gameObject, false);
        }

        public void OnFinishTween()
        {
            endTweenSignal.Dispatch();
            // Dispatching before the destroy lets listeners run while prefabParent still exists.
            Destroy(prefabParent);
        }

        public void OnFinishPreVs()
        {
            // The first battle waits for a tap on the shown collider; later battles continue on
            // their own after half a second.
            if( battleConfig.isFirstBattle ) {
                spriteCollider.gameObject.SetActive(true);
                tapToStart.gameObject.SetActive(true);
            }
            else {
                StartCoroutine("DelayOnClickCollider");
            };
        }

        IEnumerator DelayOnClickCollider()
        {
            yield return new WaitForSeconds(0.5f);
            OnClickCollider();
        }

        /// <summary>
        /// Runs from a tap or from DelayOnClickCollider. It re-enables the colliders that init
        /// turned off, plays the postBattleEffect state and hides the tap prompt.
        /// </summary>
        public void OnClickCollider()
        {
            battleUIScript = FindObjectOfType(typeof(BattleUIView)) as BattleUIView;

            if( battleUIScript != null ) {
                battleUIScript.mainButton.GetComponent<BoxCollider>().enabled = true;
                battleUIScript.skipCollider.GetComponent<BoxCollider>().enabled = true;
                battleUIScript.fforwardCollider.GetComponent<BoxCollider>().enabled = true;
            }

            GetComponent<Animator>().Play("postBattleEffect");
            spriteCollider.gameObject.SetActive(false);
            tapToStart.gameObject.SetActive(false);
        }

        public GameObject prefabParent;
        public Camera frontCam;

        [SerializeField]
        UILabel leftCritterNameLbl;
        [SerializeField]
        UILabel rightCritterNameLbl;
    }
}
