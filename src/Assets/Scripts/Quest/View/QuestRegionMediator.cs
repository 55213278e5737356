/*
 * Mediator for a quest region screen. On registration it wires its view and shared signals,
 * applies audio settings, shows the region description, drives tutorial highlights, refreshes
 * friend progress and requests a garbage collection. Clicking a stage location starts a preloader
 * and a coroutine that waits for the collection-finished signal before it sets the current stage
 * and dispatches the battle start. Both back paths mark the world as showing, close the selection
 * windows, raise the world event and destroy this object, and OnRemove then unsubscribes every
 * listener added in OnRegister.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.implicitBind;

namespace zalsario
{
    public class QuestRegionMediator : Mediator
    {
        /// <summary>
        /// Set by the finished-collection signal and read by WaitForGarbageCollection; only
        /// OnRegister resets it.
        /// </summary>
        private bool isFinishedGarbageCollection;
        /// <summary>
        /// Guards against repeated stage clicks while a battle start is pending; it is cleared at
        /// the end of WaitForGarbageCollection.
        /// </summary>
        private bool isOnClickRegionLocation;

        [Inject]
        public QuestRegionView view { get; set; }
        [Inject]
        public IQuestAssetManager assetManager { get; set; }
        [Inject]
        public IQuestManager questManager { get; set; }
        [Inject]
        public IQuestConfig questConfig { get; set; }
        [Inject]
        public OnClickRegionLocationSignal onClickRegionLocationSignal { get; set; }
        [Inject]
        public StartQuestBattleSignal startQuestBattleSignal { get; set; }
        [Inject]
        public IGameSettingsModel gameSettings { get; set; }
        [Inject]
        public UpdateGameSettingsSignal updateGameSettings { get; set; }
        [Inject]
        public BackButtonCommonSignal commonUIBackButtonClick { get; set; }
        [Inject]
        public StartIntroSignal startIntro { get; set; }
        [Inject]
        public IGameSettingsModel gamesettings { get; set; }
        [Inject]
        public HighlightButtonSignal highlightButton { get; set; }
        [Inject]
        public IBattleConfig battleConfig { get; set; }
        [Inject]
        public IPlayer player { get; set; }
        [Inject]
        public EnterSceneTransitionSignal enterSceneTransition { get; set; }
        [Inject]
        public ITutorial tutorial { get; set; }
        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set; }
        [Inject]
        public OnShowScrollDescriptionSignal showDescriptionSignal { get; set;}
        [Inject]
        public OnHideScrollDescriptionSignal hideDescriptionSignal { get; set;}
        [Inject]
        public FinishedLoadingFriendQuestProgressSignal flfqp { get; set; }
        [Inject]
        public UpdateRegionFriendQuestProgressSignal updateRegionFriendQuestProgressSignal { get; set; }
        [Inject]
        public HideQuestStageSignal hideQuestSignal { get; set; }
        [Inject]
        public ShowQuestStageSignal showQuestSignal { get; set; }
        [Inject]
        public GarbageCollectionSignal garbageCollection { get; set; }
        [Inject]
        public FinishedGarbageCollectionSignal finishedGarbageCollection { get; set; }
        [Inject]
        public UnloadPreloaderSignal unloadPreloader { get; set; }
        [Inject]
        public LoadPreloaderSignal loadPreloader { get; set; }

        public override void OnRegister()
        {
            // Cleared before the collection request dispatched at the end of this method, so a
            // stage click waits until that request completes.
            isFinishedGarbageCollection = false;
            view.init();
            updateGameSettings.AddListener(OnUpdateGameSettings);
            commonUIBackButtonClick.AddListener(OnCommonUIBackButton);
            highlightButton.AddListener(OnHighlightButton);
            view.onRegionClickBack.AddListener(OnClickBack);
            // Audio follows the current world flag: the view's music plays only while the world is
            // not showing.
            view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            onClickRegionLocationSignal.AddListener(OnClickRegionLocation);
            flfqp.AddListener(OnFriendProgressUpdate);
            showQuestSignal.AddListener(ShowQuestObjects);
            hideQuestSignal.AddListener(HideQuestObjects);
            updateRegionFriendQuestProgressSignal.AddListener(OnFriendProgressUpdate);
            // Subscribed before garbageCollection is dispatched below, so a completion signal
            // raised during that dispatch is not missed.
            finishedGarbageCollection.AddListener(OnFinishedGarbageCollection);

            StartCoroutine(LoadCommonUIButtons());

            CallDescription();

            // An unfinished tutorial in the BATTLE_EMPTY step highlights stage 2; a finished
            // tutorial hides the highlight cover and unloads the preloader.
            if (!gamesettings.isTutorialFinished &&  tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE_EMPTY)
            {
                highlightButton.Dispatch("stage2");
            }

			if (gamesettings.isTutorialFinished) {
                highlightButton.Dispatch("default1");
				unloadPreloader.Dispatch();
			}

			// Builds the friend markers once now; later updates arrive through the two
			// friend-progress signals.
			OnFriendProgressUpdate();

			garbageCollection.Dispatch ();
        }

        private IEnumerator LoadCommonUIButtons()
        {
            // Waits one frame before checking whether the intro should start on region 0 with the
            // world hidden.
            yield return null;

            if (!gamesettings.isTutorialFinished && questManager.currentRegion == 0 && !questManager.isShowingWorld)
            {  
                startIntro.Dispatch();
            }    
        }

        private void OnClickBack()
        {
            // The world flag is set before the show-world event, so handlers that read it see the
            // world as active; Destroy then ends this screen, which leads to OnRemove.
            questManager.isShowingWorld = true;
            questManager.CloseLineupSelectionWindow();
            questManager.CloseCritterSelectionWindow();
            questManager.CallShowWorldEvent();
            Destroy(gameObject);
        }

        private void OnFinishedGarbageCollection()
        {
            isFinishedGarbageCollection = true;
        }

		private void OnClickRegionLocation(string selectedStage)
        {
			if (!isOnClickRegionLocation)
            {
				// Only the first click starts the preloader and the wait; clicks made during the
				// wait are dropped.
				loadPreloader.Dispatch("noText", PRELOADER_TYPE.ALL_BLACK);
			    isOnClickRegionLocation = true;
                StartCoroutine(WaitForGarbageCollection(selectedStage));
            }
        }

        public IEnumerator WaitForGarbageCollection(string selectedStage)
        {
            // Polls once per frame until the flag is set; if it is already set, the loop passes
            // without yielding.
            while (!isFinishedGarbageCollection)
            {
                Debug.Log("WAITING FOR GARBAGE COLLECTION");
                yield return null;
            }

            // The view's init resets hasRegion to false, so one battle start is allowed per region
            // view initialisation, and the flag is shared because it is static.
            if (!QuestRegionView.hasRegion)
            {
                QuestRegionView.hasRegion = true;
                int stageInt;
                if (Int32.TryParse(selectedStage, out stageInt))
                {
                    // The stage string is one-based, so "3" sets currentStage to 2.
                    questManager.currentStage = stageInt - 1;
                    battleConfig.stageBackground = RegionLookup.GetRegionById(questManager.currentRegion).battleBg;
                    startQuestBattleSignal.Dispatch();
                }
                else
                {
                    throw new UnityException("Invalid stage number: " + selectedStage);
                }
            }

            isOnClickRegionLocation = false;
        }

        public override void OnRemove()
        {
            // Hides the region description shown by CallDescription before the listeners are
            // detached.
            hideDescriptionSignal.Dispatch();
            updateGameSettings.RemoveListener(OnUpdateGameSettings);
            view.onRegionClickBack.RemoveListener(OnClickBack);
            commonUIBackButtonClick.RemoveListener(OnCommonUIBackButton);
            onClickRegionLocationSignal.RemoveListener(OnClickRegionLocation);
            highlightButton.RemoveListener(OnHighlightButton);
            flfqp.RemoveListener(OnFriendProgressUpdate);
            updateRegionFriendQuestProgressSignal.RemoveListener(OnFriendProgressUpdate);
            showQuestSignal.RemoveListener(ShowQuestObjects);
            hideQuestSignal.RemoveListener(HideQuestObjects);
            finishedGarbageCollection.RemoveListener(OnFinishedGarbageCollection);
        }

        private void OnUpdateGameSettings()
        {
            if (!questManager.isShowingWorld)
            {
                view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld);
            }
            else
            {
                view.OnUpdateGameSettings(gameSettings, questManager.isShowingWorld); 
            }
        }

        /// <summary>
        /// Same sequence as OnClickBack, reached from the shared common UI back button instead of
        /// the view's own signal.
        /// </summary>
        private void OnCommonUIBackButton()
        {
            questManager.isShowingWorld = true;
            questManager.CloseLineupSelectionWindow();
            questManager.CloseCritterSelectionWindow();
            questManager.CallShowWorldEvent();

            Destroy(gameObject);
        }

        private void OnHighlightButton(string button)
        {
            view.OnHighlightButton(button);
        }

        private void OnFriendProgressUpdate()
        {
            view.UpdateFriendsProgress();
        }

        private void CallDescription()
        {
            var region = RegionLookup.GetRegionById(questManager.currentRegion);
            string descString = region.description;
            showDescriptionSignal.Dispatch(descString);
        }

        private void HideQuestObjects()
        {
            view.HideObjects();
        }

        private void ShowQuestObjects()
        {
            // A new collection is requested each time the objects are shown, while the waiting
            // flag stays set from the earlier completion.
            garbageCollection.Dispatch();
            view.ShowObjects();
        }
       
    }
}
