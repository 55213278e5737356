/*
 * Shows the battle minigame panel. init hides every label sprite, and OnLoadDial turns on the
 * sprites for the requested dial type, then spawns a copy of the dial prefab under this object.
 * The copy's BattleCircleView receives this view's battleManager and the dial type. That circle's
 * own init reads both values, so it has to run after they are assigned here. _dialType keeps the
 * most recent type.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario {
    public class BattleMinigameView : View {
        [SerializeField] UISprite chanceSprite ;
        [SerializeField] UISprite criticalSprite ;
        [SerializeField] UISprite evasionSprite ;
        [SerializeField] UISprite skillLblSprite ;
        [SerializeField] UISprite selectLblSprite ;
        [SerializeField] GameObject dialGO ;
        [SerializeField] UILabel instructionLabel;

        private BATTLE_DIAL_TYPE _dialType;
        public TweenScale _tween;

        internal Signal viewSignal = new Signal();

        public IBattleManager battleManager{ get; set; }

        internal void init(){
            NGUITools.SetActive(chanceSprite.gameObject, false);
            NGUITools.SetActive(criticalSprite.gameObject, false);
            NGUITools.SetActive(evasionSprite.gameObject, false);
            NGUITools.SetActive(skillLblSprite.gameObject, false);
            NGUITools.SetActive(selectLblSprite.gameObject, false);
        }

        internal void OnLoadDial(BATTLE_DIAL_TYPE dialType){
            _dialType = dialType;
            switch(dialType){
                case BATTLE_DIAL_TYPE.CRITICAL:
                    NGUITools.SetActive(criticalSprite.gameObject, true);
                    NGUITools.SetActive(evasionSprite.gameObject, false);
                    NGUITools.SetActive(chanceSprite.gameObject, true);
                    NGUITools.SetActive(skillLblSprite.gameObject, false);
                    NGUITools.SetActive(selectLblSprite.gameObject, false);
                    break;
                case BATTLE_DIAL_TYPE.EVASION:
                    NGUITools.SetActive(criticalSprite.gameObject, false);
                    NGUITools.SetActive(evasionSprite.gameObject, true);
                    NGUITools.SetActive(chanceSprite.gameObject, true);
                    NGUITools.SetActive(skillLblSprite.gameObject, false);
                    NGUITools.SetActive(selectLblSprite.gameObject, false);
                    break;
                case BATTLE_DIAL_TYPE.SKILL_SELECT:
                    NGUITools.SetActive(criticalSprite.gameObject, false);
                    NGUITools.SetActive(evasionSprite.gameObject, false);
                    NGUITools.SetActive(chanceSprite.gameObject, false);

                    NGUITools.SetActive(skillLblSprite.gameObject, true);
                    NGUITools.SetActive(selectLblSprite.gameObject, true);
                    // The colour key is written only for skill select; the critical and evasion
                    // cases leave the label text as it was.
                    instructionLabel.text = "Green->Basic, Red->Secondary, Blue->Support";
                    break;
            }
            
            // The copy spawns at the prefab's pose and is then parented here. Its local position
            // is then set to the prefab's world position, and its scale is fixed at 124 by 124,
            // replacing the lossyScale copy made just before.
            var go = Instantiate(dialGO, dialGO.transform.position, dialGO.transform.rotation) as GameObject; 
            go.GetComponentInChildren<BattleCircleView>().battleManager = battleManager;
            go.transform.parent = this.transform;

            go.transform.localPosition = dialGO.transform.position;
            go.transform.localScale = dialGO.transform.lossyScale;
            go.transform.localScale = new Vector3(124, 124, 1);

            // Enabling the scale and rotation tweens and rewinding the scale tween plays the
            // dial's entrance, so the prefab root must carry both components.
            go.GetComponent<TweenScale>().enabled = true;
            go.GetComponent<TweenRotation>().enabled = true;
            go.GetComponent<TweenScale>().ResetToBeginning();

            var circle = go.GetComponentInChildren<BattleCircleView>();
            circle.circleType = _dialType;
        }
    }
}
