/*
 * Drives the shrine screen, where the player turns tokens into new critters, by passing signals
 * between the rest of the game and ShrineUIView. OnRegister subscribes the handlers and OnRemove
 * drops the same set. The token scroll is built only after the scene-exit transition signal fires.
 * An extraction runs as a chain: the extract signal starts the view's wait animation, the finished
 * signal spawns the player's newest critter and starts the reveal, and the show, bought, type-info
 * and naming-finished signals then move that critter into view, tint it and finally destroy it.
 * critterGO is the single display object these steps share.
 */
using System;
using System.Collections.Generic;
using zalsario;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

using JsonFx.Json;

using System.Xml.Serialization;

namespace zalsario {
    public class ShrineUIMediator : Mediator
    {

        [Inject] public ShrineUIView view {get;set;}

        [Inject] public IPlayer player { get; set;}

        //Assistant Signals
        [Inject]
        public ShowAssistantSignal showAssistantSignal { get; set; }

        [Inject]
        public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }

        [Inject]
        public HideAssistantSignal hideAssistant { get; set; }

        [Inject]
        public IAssistant assistant { get; set; }

        [Inject]
        public EnterSceneTransitionSignal enterSceneTransition { get; set; }
        
        [Inject]
        public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }
        
        [Inject]
        public IGameSettingsModel gameSettings { get; set; }
        
        [Inject]
        public UpdateGameSettingsSignal updateGameSettings { get; set; }
        
        [Inject]
        public BackButtonCommonSignal commonUIBackButtonClick { get; set;}
        
        [Inject]
        public StartIntroSignal startIntro {get;set;}
        
        [Inject]
        public HighlightButtonSignal highlightButton { get; set; }
        
        [Inject]
        public OpenWindowSignal openWindow { get; set; }
        
        [Inject]
        public ITutorial tutorial { get; set; }

        [Inject]
        public PlayerDataUpdatedSignal playerUpdated { get;set;}
        
        [Inject]
        public ShowAssistantSignal showAssistant {get; set; }
        
        [Inject("Networking")]
        public INetworking networking { get; set;}

        [Inject]
        public ExtractCritterFromTokenSignal extractCritterFromTokenSignal {get;set;}

        [Inject]
        public ExtractCritterFromTokenFinishedSignal extractCritterFromTokenFinishedSignal {get;set;}

        [Inject]
        public ShrineCritterNameFinishedSignal shrineCritterNameFinishedSignal {get;set;}

        [Inject]
        public ShowCommonUISignal showCommonUISignal { get; set; }
        
        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set; }
        
        [Inject]
        public ResetScrollViewSignal resetScrollViewSignal { get; set; }

        [Inject]
        public ShrineShowCritterSignal shrineShowCritterSignal { get; set; }

        [Inject]
        public CritterBoughtSignal critterBoughtSignal { get; set; }

        [Inject]
        public ExitSceneTransitionSignal exitSceneTransition { get; set; }

        [Inject]
        public IAssetBundleManager assetBundleManager { get; set; }

        [Inject]
        public UpdateTokenCountSignal updateTokenCountSignal { get; set; }

        [Inject]
        public StopDragAnimationSignal stopDragAnimation { get; set; }

        [Inject]
        public StartDragAnimationSignal startDragAnimation { get; set; }

        [Inject]
        public ShrineShowCritterTypeInfoSignal shrineShowCritterTypeInfoSignal { get; set; }

        /// <summary>
        /// Display copy of the newest critter. Either load path in CreateDisplayCritter sets it,
        /// and EnableShrine destroys it once naming ends.
        /// </summary>
        private GameObject critterGO;
        /// <summary>
        /// Expanded token list with one entry per unit of quantity. It is created in
        /// OnFinishedLoadingContexts, so ResetScrollView depends on that having run first.
        /// </summary>
        private List<CritterTokenItem> playerTokens;

        /// <summary>
        /// Pushes the stored audio settings to the view immediately, so it does not wait for the
        /// next settings update.
        /// </summary>
        public override void OnRegister()
        {
            critterBoughtSignal.AddListener(OnShrineAnimFinished);
            shrineShowCritterSignal.AddListener(OnShowCritter);
            extractCritterFromTokenSignal.AddListener(PlayBGWait);
            extractCritterFromTokenFinishedSignal.AddListener(PlayBGGet);
            shrineCritterNameFinishedSignal.AddListener(EnableShrine);


            updateGameSettings.AddListener( OnUpdateGameSettings );
            view.OnUpdateGameSettings(gameSettings);

            view.onClickBack.AddListener(OnClickBackButton);
            exitSceneTransition.AddListener(OnFinishedLoadingContexts);
            resetScrollViewSignal.AddListener(ResetScrollView);

            shrineShowCritterTypeInfoSignal.AddListener(DisplayCritterTypeInfo);
        }

        /// <summary>
        /// Builds the token scroll and hides the shared common UI, which OnRemove shows again. It
        /// starts the intro only while the tutorial is unfinished and at SHRINE_INTRO or
        /// REPEAT_SHRINE1.
        /// </summary>
        void OnFinishedLoadingContexts()
        {
            playerTokens = new List<CritterTokenItem>();
            view.init();
            hideCommonUISignal.Dispatch();

            if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE_INTRO)
            {
                startIntro.Dispatch();
            }else if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE1)
            {
                startIntro.Dispatch();
            }
        }

        public override void OnRemove()
        {
            showCommonUISignal.Dispatch();
            critterBoughtSignal.RemoveListener(OnShrineAnimFinished);
            shrineShowCritterSignal.RemoveListener(OnShowCritter);
            extractCritterFromTokenSignal.RemoveListener(PlayBGWait);
            extractCritterFromTokenFinishedSignal.RemoveListener(PlayBGGet);
            shrineCritterNameFinishedSignal.RemoveListener(EnableShrine);

            exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);            
            view.onClickBack.RemoveListener(OnClickBackButton);
            updateGameSettings.RemoveListener( OnUpdateGameSettings );
            resetScrollViewSignal.RemoveListener(ResetScrollView);
            shrineShowCritterTypeInfoSignal.RemoveListener(DisplayCritterTypeInfo);
        }

        void DisplayCritterTypeInfo()
        {
            view.ShowCritterTypeDisplay();
            view.FadeInNewCritter(critterGO);
        }

        /// <summary>
        /// Reads each playerItems row as [kind, id, quantity] and appends one entry per unit. For
        /// example, {"token","2","3"} adds the item for id 2 three times. A non-numeric id or
        /// quantity makes Convert.ToInt32 throw.
        /// </summary>
        void GetPlayerTokens()
        {
            int itemCount = player.playerItems.Length;

            List<int> tokenIndexes = new List<int>();

            for(int i=0; i<itemCount; i++)
            {
                string[] item = player.playerItems[i];
                if(item[0].Equals("token"))
                {
                    tokenIndexes.Add(i);
                }
            }

            for(int i=0; i<tokenIndexes.Count; i++)
            {
                string[] tokenData = player.playerItems[tokenIndexes[i]];
                int quantity = Convert.ToInt32(tokenData[2]);

                for(int j=0; j<quantity;j++)
                {
                    playerTokens.Add(CritterTokenItemLookup.GetCritterTokenItemById(System.Convert.ToInt32(tokenData[1])) as CritterTokenItem );
                }
            }
        }

        /// <summary>
        /// Same expansion as GetPlayerTokens, but it clears the list first, so the new counts
        /// replace the old ones instead of adding to them.
        /// </summary>
        void GetUpdatedPlayerTokens()
        {
            int itemCount = player.playerItems.Length;

            List<int> tokenIndexes = new List<int>();

            for(int i=0; i<itemCount; i++)
            {
                string[] item = player.playerItems[i];
                if(item[0].Equals("token"))
                {
                    tokenIndexes.Add(i);
                }
            }
            playerTokens.Clear();

            for(int i=0; i<tokenIndexes.Count; i++)
            {
                string[] tokenData = player.playerItems[tokenIndexes[i]];
                int quantity = Convert.ToInt32(tokenData[2]);

                for(int j=0; j<quantity;j++)
                {
                    playerTokens.Add(CritterTokenItemLookup.GetCritterTokenItemById(System.Convert.ToInt32(tokenData[1])) as CritterTokenItem );
                }
            }
        }

        void PlayBGWait(int tokenRarity)
        {
            view.BGPlayWaitAnim(tokenRarity);
        }

        /// <summary>
        /// Parks the critter holder at x 2500 before spawning, and OnShowCritter returns it to x 0.
        /// The last entry of player.critters is taken as the new critter, so it must already be in
        /// the list. An empty array gives index -1 and throws.
        /// </summary>
        void PlayBGGet(string newCritterType)
        {
            view.critterParent.localPosition = new Vector3(2500, view.critterParent.localPosition.y, view.critterParent.localPosition.z);
            CreateDisplayCritter( player.critters[player.critters.Length-1] );
            view.BGPlayGetAnim(newCritterType);
        }

        /// <summary>
        /// Snaps the background animator to idle and marks the view revealed, so the reveal sound
        /// plays once. It also brings the critter to x 0 and asks for the token count to refresh.
        /// </summary>
        void OnShowCritter()
        {
            view.ForceSkipTokenStop();
            view.isRevealed = true;
            view.critterParent.localPosition = new Vector3(0, view.critterParent.localPosition.y, view.critterParent.localPosition.z);
            updateTokenCountSignal.Dispatch();
        }

        /// <summary>
        /// With asset bundles the critter arrives later through HandleOnAssetBundleAssetLoaded.
        /// Otherwise it is loaded from Resources at once. Both paths end in
        /// OnInstantiatedCritterGO.
        /// </summary>
        void CreateDisplayCritter( ICritter critter )
        {
            ICritterTypeLookup critterRef = CritterLookup.CritterReference( critter.type );

            if( AssetBundleManager.useAssetBundles )
            {
                 assetBundleManager.OnAssetBundleAssetLoaded+=HandleOnAssetBundleAssetLoaded;
                 assetBundleManager.LoadAssetBundleCritter(critterRef, view);
            }
            else
            {
                critterGO = UnityEngine.Object.Instantiate( Resources.Load( critterRef.urlGameObject ) ) as GameObject;
                OnInstantiatedCritterGO();
            }
        }

        /// <summary>
        /// The handler unsubscribes itself before instantiating, so one subscription yields at most
        /// one instance. The this == null test uses Unity's destroyed-object comparison and skips
        /// all work if the mediator was destroyed while loading.
        /// </summary>
        internal void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs abgea)
    {
        if(this == null) {
            return;
        }
        
        assetBundleManager.OnAssetBundleAssetLoaded-=HandleOnAssetBundleAssetLoaded;
        
        if(abgea!=null)
        {
            critterGO = (GameObject)UnityEngine.Object.Instantiate( abgea.GO );
            OnInstantiatedCritterGO();
        }
        else
        {
            throw new UnityException("training: can't load critter display");
        }
    }
    /// <summary>
    /// Needs an object named ground_shad in the scene. Its sprite is hidden, and then the critter
    /// is parented under critterParent.
    /// </summary>
    void OnInstantiatedCritterGO()
    {
        GameObject newshad= GameObject.Find("ground_shad");
        SpriteRenderer spr = newshad.GetComponent<SpriteRenderer>();
        spr.enabled=false;

        critterGO.transform.parent = view.critterParent;

        // This runs after parenting, so the new critter's whole hierarchy moves to the
        // battlecritterleft layer along with its holder.
        Utilities.ChangeLayersRecursively(this.view.critterParent.gameObject, "battlecritterleft");
        critterGO.transform.localPosition = Vector3.zero;
        // The holder carries the 75x scale while the critter stays at unit scale, so its final
        // size comes from the parent.
        view.critterParent.localScale = new Vector3(75,75,1);
        critterGO.transform.localScale = Vector3.one;

        view.AddFadeInCritterMaterial(critterGO);
    }

        /// <summary>
        /// Ends the reveal: it hides the skip button and type panel, then snaps the tint to its
        /// final grey, which stops any running fade.
        /// </summary>
        void OnShrineAnimFinished(ICritter critter)
        {
            view.DisableShrineSkipButton();
            view.HideCritterTypeDisplay();
            view.FinishCritterTint(critterGO);
        }

        /// <summary>
        /// Destroys the display critter and unloads assets that are no longer referenced, then
        /// restores the shrine controls.
        /// </summary>
        void EnableShrine()
        {
            if(critterGO != null)
            {
                GameObject.Destroy(critterGO);
                Resources.UnloadUnusedAssets();
            }
            view.OnFinishedNamingNewCritter();
        }

        /// <summary>
        /// In the SHRINE2 and REPEAT_SHRINE2 tutorial steps, back does not leave the screen. It
        /// pauses the drag hint and shows an encouraging line whose wording depends on the
        /// corporate setting, and OnTutorialHideAssistant resumes the hint. In any other state it
        /// moves to ui_hub.
        /// </summary>
        void OnClickBackButton()
        {
            if(tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE2 || tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE2 )
            {
                stopDragAnimation.Dispatch();

                if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                {
                    // The subscription is added per click and removed in the handler, so each
                    // subscription fires at most once.
                    assistant.HideEvent+=OnTutorialHideAssistant;
                    showAssistantSignal.Dispatch("Go ahead! Awaken a creature!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                }
                else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                {
                    assistant.HideEvent+=OnTutorialHideAssistant;
                    showAssistantSignal.Dispatch("Go ahead! Awaken an Animonster!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                }
                else
                {
                    assistant.HideEvent+=OnTutorialHideAssistant;
                    showAssistantSignal.Dispatch("Go ahead! Awaken a Critter!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
                }
                
            }else{

                enterSceneTransition.Dispatch("ui_hub", false);
            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes, hides the assistant and restarts the
        /// tutorialDragToken drag animation.
        /// </summary>
        void OnTutorialHideAssistant()
        {
            assistant.HideEvent-=OnTutorialHideAssistant;
            hideAssistant.Dispatch();

            startDragAnimation.Dispatch("tutorialDragToken");
        }

        /// <summary>
        /// Destroys the old widget before init creates a new one, so two scroll widgets never
        /// stack.
        /// </summary>
        void ResetScrollView()
        {
            view.DestroyScrollView();
            GetUpdatedPlayerTokens();
            view.init();

        }

        void OnUpdateGameSettings()
        {
            view.OnUpdateGameSettings(gameSettings);
        }
    }
    
}
