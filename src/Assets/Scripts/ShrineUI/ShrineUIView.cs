/*
 * Runs a shrine screen that lists the player's tokens in a scrolling strip and plays a wait, get
 * and skip animation sequence that reveals a new critter. init builds the token list, caches
 * animator hashes and picks the extraction controllers. BGPlayWaitAnim hides the other children
 * and starts the intro, and BGPlayGetAnim fills the name and star display and raises
 * isWaitingForGet. Update watches that flag until the background reaches its looping state, then
 * fires the get triggers on the background and on the extraction animator chosen by star rank. A
 * single cloned material is shared by every renderer of the revealed critter, so one tint tween
 * fades the whole model at once.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using zalsario;

namespace zalsario
{
    public class ShrineUIView : View
    {
        [SerializeField]
        AudioSource audioSource;
        [SerializeField]
        AudioSource audioAmbient;

        public Animator bgAnim;
        AnimatorStateInfo bgAnimInfo;
        int animHashTriggerDoWaitIntro, animHashTriggerDoGet, animHashTriggerDoSkip;
        int animHashDoWait, animHashDoIdle;

        /// <summary>
        /// Set by BGPlayGetAnim and cleared by Update once the get triggers are fired, so they fire
        /// only once per request.
        /// </summary>
        bool isWaitingForGet;

        GameObject newCritterExtracted;


        //EXTRACTION ANIMATIONS
        public Animator extractAnim1to3;
        public Animator extractAnim4to5;

        //TELNOTIX OVERLAY
        public RuntimeAnimatorController telnotixExtractAnim1to3;
        public RuntimeAnimatorController telnotixExtractAnim4to5;

        public RuntimeAnimatorController origExtractAnim1to3;
        public RuntimeAnimatorController origExtractAnim4to5;

        public GameObject tokenScrollWidget { get; set;}
        public Transform tokenContainer;
        public GameObject token3DModel;
        public Texture tokenTexCommon;
        public Texture tokenTexTutorial;
        public Texture tokenTexRare;
        public Texture tokenTexExotic;

        public Texture tokenTexDeluge;
        public Texture tokenTexRuined;
        public Texture tokenTexBriar;
        public Texture tokenTexLava;
        public Texture tokenTexMud;
        public Texture tokenTexGlacial;
        public Texture tokenTexEnchanted;
        public Texture tokenTexAncient;
        public Texture feeraToken;
        public Texture holyToken;
        public Texture healthToken;

        public Transform critterParent;
        public GameObject skipAnimButton;
        public Camera shrineCam;
        public bool isRevealed;
        /// <summary>
        /// Star rating saved by BGPlayGetAnim; a value of 4 or more selects extractAnim4to5, and
        /// anything lower selects extractAnim1to3, both in Update and in OnSkipGetAnimation.
        /// </summary>
        int tempNewCritterStarRank;

        public strange.extensions.signal.impl.Signal onClickBack = new strange.extensions.signal.impl.Signal();
        [Inject] public SoundEffectSignal soundEffect{ get;set;}
        [Inject] public IPlayer player { get; set;}
        [Inject] public CritterBoughtSignal critterBought { get; set;}
        [Inject] public ShrineShowCritterSignal shrineShowCritterSignal { get; set;}
        [Inject] public UpdateTokenCountSignal updateTokenCountSignal { get; set; }

        public UILabel critterNameLabel;
        public UIGrid critterStarRankGrid;

        /// <summary>
        /// Created in init as a new Material copied from critterFadeMaterial, so tinting it leaves
        /// the source material unchanged.
        /// </summary>
        public Material critterFadeMaterialClone;
        public Material critterFadeMaterial;
        public Color fadeColor;

        internal void init()
        {
            // The widget is parented to this view's parent rather than to this view, so the child
            // loops in BGPlayWaitAnim and OnFinishedNamingNewCritter never touch it.
            tokenScrollWidget = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ui_endless_scroll_ngui"));
            tokenScrollWidget.transform.parent = transform.parent;

            // When the widget has a grid, the grid becomes the token container; otherwise the
            // tokenContainer assigned in the inspector is kept and laid out through its wrap
            // component below.
            UIGrid grid = tokenScrollWidget.GetComponentInChildren<UIGrid>();
            if( grid != null )
            {
                tokenContainer = grid.transform;
            }

            // Each entry is a string array read as kind, id, quantity, and only kind "token" with
            // id 0 to 4 is listed; for example {"token","2","5"} at index 7 gives a token
            // initialised with type 2, quantity 5 and the name "critterToken 2_7". Convert.ToInt32
            // throws on text that is not a number.
            int itemCount = player.playerItems.Length;
            for(int i=0; i<itemCount; i++)
            {
                string[] item = player.playerItems[i];
                if(item[0].Equals("token"))
                {
                    if(item[1].Equals("0") || item[1].Equals("1") || item[1].Equals("2") || item[1].Equals("3") || item[1].Equals("4"))
                    {
                        GameObject tokenGO = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Shrine/ShrineToken"));
                        tokenGO.transform.parent = tokenContainer;
                        // Reparenting through transform.parent keeps the world scale, so the local
                        // scale is reset to match the container.
                        tokenGO.transform.localScale = Vector3.one;
                        tokenGO.AddComponent<ClickThenCenter>();
                        ShrineTokenView view = tokenGO.GetComponent<ShrineTokenView>();
                        view.Init(Convert.ToInt32(player.playerItems[i][1]));
                        view.SetQuantity(Convert.ToInt32(player.playerItems[i][2]));
                        // Keeps the position in playerItems so the token view can refer back to
                        // its source entry.
                        view.itemIndex = i;
                        tokenGO.name = "critterToken " + player.playerItems[i][1] + "_" + i;
                    }
                }
            }

            // With a grid the children are laid out by Reposition; without one, the wrap component
            // sorts and wraps the tokens itself.
            if( grid != null)
            {
                grid.Reposition();
            }
            else
            {
                EndlessScrollWrapContent wrapContent = tokenContainer.GetComponent<EndlessScrollWrapContent>();
                wrapContent.SortBasedOnScrollMovement();
                wrapContent.WrapContent();
            }

            // Hashes are computed once here, so Update and the trigger calls do no string hashing
            // per frame.
            animHashTriggerDoWaitIntro     = Animator.StringToHash("do_wait_intro");
            animHashTriggerDoGet     = Animator.StringToHash("do_get");
            animHashTriggerDoSkip     = Animator.StringToHash("do_skip");

            animHashDoWait = Animator.StringToHash("Base Layer.shrine_looping");
            animHashDoIdle = Animator.StringToHash("Base Layer.shrine_idle");

            // The skip button stays hidden until Update starts the get animation.
            DisableShrineSkipButton();

            critterFadeMaterialClone = new Material(critterFadeMaterial);

            // The corporate setting decides which pair of controllers both extraction animators
            // run.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                extractAnim1to3.gameObject.GetComponent<Animator>().runtimeAnimatorController = telnotixExtractAnim1to3;
                extractAnim4to5.gameObject.GetComponent<Animator>().runtimeAnimatorController = telnotixExtractAnim4to5;
            }else
            {
                extractAnim1to3.gameObject.GetComponent<Animator>().runtimeAnimatorController = origExtractAnim1to3;
                extractAnim4to5.gameObject.GetComponent<Animator>().runtimeAnimatorController = origExtractAnim4to5;
            }
        }

        internal void BGPlayWaitAnim(int tokenRarity)
        {
            // Hides every direct child except the one named "ShrineBG" and any child holding an
            // AudioSource or a Camera, so sound and rendering keep going while only the background
            // shows.
            foreach(Transform child in transform)
            {
                if(!child.name.Equals("ShrineBG"))
                {
                    if(child.GetComponent<AudioSource>() == null)
                    {
                        if(child.GetComponent<Camera>() == null)
                        {
                             NGUITools.SetActive(child.gameObject, false); 
                        }
                    }
                }
            }

            // The token texture is set before the intro trigger so the first frames already show
            // the right token.
            Change3DTokenType(tokenRarity);

            bgAnim.SetTrigger(animHashTriggerDoWaitIntro);
        }

        private void Change3DTokenType(int tokenRarity)
        {
            // Codes 2 and 1 give the exotic and rare textures, 0 and 3 give common, 100 to 107 and
            // 201 to 203 each have their own texture, and any other value falls back to common.
            if(tokenRarity == 2)
            {
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexExotic;
            }else if(tokenRarity == 1){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexRare;
            }else if(tokenRarity == 0 || tokenRarity == 3){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexCommon;
            }else if(tokenRarity == 100){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexDeluge;
            }else if(tokenRarity == 101){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexRuined;
            }else if(tokenRarity == 102){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexBriar;
            }else if(tokenRarity == 103){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexLava;
            }else if(tokenRarity == 104){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexMud;
            }else if(tokenRarity == 105){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexGlacial;
            }else if(tokenRarity == 106){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexEnchanted;
            }else if(tokenRarity == 107){
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexAncient;
            }else if(tokenRarity == 201){
                token3DModel.GetComponent<Renderer>().material.mainTexture = feeraToken;
            }else if(tokenRarity == 202){
                token3DModel.GetComponent<Renderer>().material.mainTexture = holyToken;
            }else if(tokenRarity == 203){
                token3DModel.GetComponent<Renderer>().material.mainTexture = healthToken;
            }else{
                token3DModel.GetComponent<Renderer>().material.mainTexture = tokenTexCommon;
            }
        }

        internal void OnFinishedNamingNewCritter()
        {
             // Reactivates each direct child not named "bg" that has neither an AudioSource nor a
             // Camera, then resets the reveal flag and hides the skip button.
             foreach(Transform child in transform)
            {
                if(!child.name.Equals("bg"))
                {
                    if(child.GetComponent<AudioSource>() == null)
                    {
                        if(child.GetComponent<Camera>() == null)
                        {
                             NGUITools.SetActive(child.gameObject, true);
                        }
                    }
                }
            }

            isRevealed = false;

            DisableShrineSkipButton();
            
        }

        internal void BGPlayGetAnim( string newCritterType )
        {
            ICritterTypeLookup newCritterRef = CritterLookup.CritterReference(newCritterType);

            // The rating drives both how many stars are shown here and which extraction animator
            // Update triggers.
            tempNewCritterStarRank = newCritterRef.typeStarRating;

            critterNameLabel.text = newCritterRef.type;

            int count = 0;

            // All icons are hidden first, then the first N children are shown in order; a rank of
            // 3 with five icons shows the first three, a rank of 0 or less shows none, and a rank
            // above the icon count shows them all.
            foreach(Transform item in critterStarRankGrid.transform)
            {
                item.gameObject.SetActive(false);
            }

            foreach(Transform item in critterStarRankGrid.transform)
            {
                if(count < tempNewCritterStarRank)
                {
                    count++;
                    item.gameObject.SetActive(true);
                }
                else{
                    break;
                }
                
            }

            critterStarRankGrid.Reposition();

            // The get animation does not start here; Update waits until the background is actually
            // in its looping state.
            isWaitingForGet = true;
        }

        internal void ForceSkipTokenStop()
        {
            // Jumps the background straight to its idle state instead of going through the
            // triggers.
            bgAnim.Play(animHashDoIdle);
        }

        private void Update()
        {
            // Only layer 0 is checked, and the looping hash was built from the full "Base Layer."
            // path so that it can be compared with nameHash.
            bgAnimInfo = bgAnim.GetCurrentAnimatorStateInfo(0);
            if(isWaitingForGet && bgAnimInfo.nameHash == animHashDoWait )
            {
                isWaitingForGet = false;

                EnableShrineSkipButton();
                bgAnim.SetTrigger(animHashTriggerDoGet);
                if(tempNewCritterStarRank >= 4)
                {
                    extractAnim4to5.SetTrigger(animHashTriggerDoGet);
                }
                else
                {
                    extractAnim1to3.SetTrigger(animHashTriggerDoGet);
                }
                
            }
        }

        
        public void EnableShrineSkipButton()
        {
            NGUITools.SetActive(skipAnimButton, true);
        }

        public void DisableShrineSkipButton()
        {
            NGUITools.SetActive(skipAnimButton, false);
        }
        
        public void OnClickBack()
        {
            onClickBack.Dispatch();
        }

          public void DestroyScrollView()
        {
            // Destroys the GameObject two levels above tokenContainer, so this relies on the
            // container sitting at exactly that depth in the scroll widget.
            UnityEngine.Object.Destroy(tokenContainer.transform.parent.transform.parent.gameObject);

        }

        internal void ShowCritterTypeDisplay()
        {
            Vector3 pos = critterStarRankGrid.transform.parent.localPosition;
            // Only x changes: 0 places the star display in position, while HideCritterTypeDisplay
            // moves it to 2500, keeping it active but far to the side.
            critterStarRankGrid.transform.parent.localPosition = new Vector3( 0, pos.y, pos.z);
        }

        internal void HideCritterTypeDisplay()
        {
            Vector3 pos = critterStarRankGrid.transform.parent.localPosition;
            critterStarRankGrid.transform.parent.localPosition = new Vector3( 2500, pos.y, pos.z);
        }

        /// <summary>
        /// Walks the whole hierarchy recursively and gives every renderer the same shared clone;
        /// children without a renderer are still searched.
        /// </summary>
        internal void AddFadeInCritterMaterial(GameObject critterGO)
        {
            Renderer critterRenderer = critterGO.GetComponent<Renderer>();
            if(critterRenderer != null)
            {
                critterRenderer.material = critterFadeMaterialClone;
            }

            foreach(Transform child in critterGO.transform)
            {
                AddFadeInCritterMaterial(child.gameObject);
            }
        }

        internal void FadeInNewCritter(GameObject critterGO)
        {
            // The tint is reset to white first, then iTween moves it from white to mid grey over 2
            // seconds, applying each step through OnChangeCritterTint.
            critterFadeMaterialClone.SetColor("_TintColor", Color.white);

            iTween.ValueTo(this.gameObject, iTween.Hash("from", Color.white, "to", new Color(0.5f, 0.5f, 0.5f), "time", 2f, "onupdate", "OnChangeCritterTint", "onupdateparams", critterGO));
        }

        void OnChangeCritterTint(Color curColor)
        {
            critterFadeMaterialClone.SetColor("_TintColor", curColor);
        }

        internal void FinishCritterTint(GameObject critterGO)
        {
            // Stops the tween running on this GameObject and sets the same mid grey the tween ends
            // on, so a cut-short fade matches a finished one.
            iTween.Stop(this.gameObject);
            critterFadeMaterialClone.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f));
        }

        public void OnSkipGetAnimation()
        {
            // Uses the same 4-star threshold as Update so the skip trigger goes to the animator
            // that was started.
            if(tempNewCritterStarRank >= 4)
            {
                extractAnim4to5.SetTrigger(animHashTriggerDoSkip);
            }else{
                extractAnim1to3.SetTrigger(animHashTriggerDoSkip);
            }

            // The reveal sound plays only while isRevealed is false.
            if(!isRevealed)
            {
                soundEffect.Dispatch(SOUND_TYPES.SHRINE_CRITTER_REVEAL);
            }
            
            shrineShowCritterSignal.Dispatch();
            // The last element of player.critters is sent as the bought critter; an empty array
            // would throw here.
            critterBought.Dispatch(player.critters[player.critters.Length-1]);
        }

        internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
        {
            // Both sources follow bgmVolume, but musicOn toggles only audioSource's GameObject, so
            // the ambient source keeps playing.
            audioSource.volume = gameSettings.bgmVolume;
            audioAmbient.volume = gameSettings.bgmVolume;

            if(gameSettings.musicOn)
            {
                audioSource.gameObject.SetActive(true);
            }
            else{
                audioSource.gameObject.SetActive(false);
            }
        }
    }
}
