/*
 * Connects the bestiary screen view to game signals and services. OnRegister subscribes to context
 * and view signals, pushes the current game settings into the view, has the player arrange
 * critters and starts the view's init coroutine; OnRemove unsubscribes the same set. Clicks on the
 * star tabs only forward to the matching show method on the view. A clicked critter item becomes a
 * new default Critter of that type, sent to the profile window with the source "bestiary". Back
 * actions leave through enterSceneTransition to "camp" or "ui_hub", and the end of a scene
 * transition starts the intro one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using JsonFx.Json;
using System.Xml.Serialization;
using strange.extensions.mediation.impl;

namespace zalsario
{
    public class BestiaryUIMediator : Mediator
    {
        [Inject]
        public BestiaryUIViewTG view { get; set;}
        
        [Inject]
        public EnterSceneTransitionSignal enterSceneTransition { get; set;}

		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }

        [Inject]
        public IPlayer player { get; set; } 

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public UpdateGameSettingsSignal updateGameSettings { get; set; }

        [Inject]
		public LoadCritterProfileWindowSignal loadCritterProfile { get; set; }

		[Inject]
		public UnloadCritterProfileWindowSignal unloadedCritterProfile { get; set; }

		[Inject]
		public BackButtonCommonSignal commonUIBackButtonClick { get; set; }

		[Inject]
		public HighlightButtonSignal highlightButton { get; set; }

		[Inject]
		public StartIntroSignal startIntro { get; set; }

		[Inject]
		public  ShowAssistantSignal showAssistantSignal{ get; set;}

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistantSignal { get; set; }

		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }

		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }

		[Inject]
		public ExitSceneTransitionSignal exitSceneTransition { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

        [Inject]
        public IGFXManager gfxManager { get; set; }

        [Inject("Networking")]
		public INetworking networking { get; set; }

        [Inject]
		public LoadPreloaderSignal loadPreloader { get; set; }
        
        [Inject]
        public UnloadPreloaderSignal unloadPreloader { get; set; }

		[Inject]
		public HideMenuScroll hideMenuScroll { get; set; }


        public override void OnRegister()
        {
			// Every AddListener here has a matching RemoveListener in OnRemove; a listener left on
			// a context singleton signal would keep calling this mediator after its view is gone.
			unloadedCritterProfile.AddListener(OnCritterProfileUnload);
			updateGameSettings.AddListener(OnUpdateGameSettings);
			commonUIBackButtonClick.AddListener(OnCommonUIBackButton);
			highlightButton.AddListener(OnHighlightButton);
			exitSceneTransition.AddListener(OnFinishedLoadingContexts);
			view.clickPic.AddListener(OnClickPic);
			// The current settings are applied once at registration; later changes arrive through
			// the updateGameSettings listener.
			view.OnUpdateGameSettings(gameSettings);
			view.onClickBack.AddListener(OnClickBackButton); 
            view.click3StarAndBelowTabSignal.AddListener(OnClick3StarBelowTab);
            view.click4StarTabSignal.AddListener(OnClick4StarTab);
            view.click5StarTabSignal.AddListener(OnClick5StarTab);
            view.loadGFXAssetSignal.AddListener(LoadGFXAssets);

            player.ArrangeCritters();
            // The mediator runs the view's init coroutine itself, so the coroutine stops if the
            // mediator's GameObject is destroyed.
            StartCoroutine(view.init());
        }

        private void OnClick3StarBelowTab()
        {
            view.Show3StarBelowCritters();
        }

        private void OnClick4StarTab()
        {
            view.Show4StarCritters();
        }

        private void OnClick5StarTab()
        {
            view.Show5StarCritters();
        }

        /// <summary>
        /// The view's loadGFXAssetSignal triggers this. InitLoadAssets receives the first
        /// MonoBehaviour found on the view's GameObject.
        /// </summary>
        private void LoadGFXAssets()
        {
            gfxManager.InitLoadAssets(view.GetComponent<MonoBehaviour>());
        }

		/// <summary>
		/// exitSceneTransition fires this handler; starting the intro is pushed back one frame.
		/// </summary>
		private void OnFinishedLoadingContexts()
		{
			StartCoroutine(DispatchStartIntro());
		}

		/// <summary>
		/// Yielding null delays the dispatch to the next frame, so startIntro runs outside the
		/// exitSceneTransition dispatch that triggered it.
		/// </summary>
		IEnumerator DispatchStartIntro()
		{
			yield return null;
			startIntro.Dispatch();
		}

        public override void OnRemove()
        {
			unloadedCritterProfile.RemoveListener(OnCritterProfileUnload);
			updateGameSettings.RemoveListener(OnUpdateGameSettings);
			commonUIBackButtonClick.RemoveListener(OnCommonUIBackButton);
			highlightButton.RemoveListener(OnHighlightButton);
			exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);
			view.clickPic.RemoveListener(OnClickPic);
            view.onClickBack.RemoveListener(OnClickBackButton);
            view.click3StarAndBelowTabSignal.RemoveListener(OnClick3StarBelowTab);
            view.click4StarTabSignal.RemoveListener(OnClick4StarTab);
            view.click5StarTabSignal.RemoveListener(OnClick5StarTab);
            view.loadGFXAssetSignal.RemoveListener(LoadGFXAssets);
        }

        void OnTrainingHungerSignal()
        {
			
        }

        /// <summary>
        /// The ICritter returned below is cast back to Critter, and it is passed with the source
        /// string "bestiary" as the second argument of loadCritterProfile.
        /// </summary>
        public void OnClickPic(BestiaryCritterItem currentCritterItem)
        {
            loadCritterProfile.Dispatch((Critter)CreateCritterFromBestiaryItem(currentCritterItem), "bestiary");
        }

        /// <summary>
        /// Builds a brand-new Critter initialized by GenerateDefault from the item's type string;
        /// it is not taken from the player's collection.
        /// </summary>
        ICritter CreateCritterFromBestiaryItem(BestiaryCritterItem currentCritterItem)
        {
            Critter tempCritter = new Critter();
            tempCritter.GenerateDefault(currentCritterItem.critterItemType);
            return tempCritter;
        }

		public void OnCritterProfileUnload()
		{
		}

		void OnUpdateGameSettings()
		{
			view.OnUpdateGameSettings(gameSettings);
		}

		/// <summary>
		/// All local asset bundles are unloaded with the argument false before the transition to
		/// "camp" is dispatched.
		/// </summary>
		void OnCommonUIBackButton()
		{
			assetBundleManager.UnloadAllLocalAssetBundles(false);
			enterSceneTransition.Dispatch("camp", false);
		}

		void OnHighlightButton(string button)
		{
			view.OnHighlightButton(button);
		}

        private void ClickRest()
        {

        }

        private void RemoveCover()
        {
            view.OnRemoveCover();
        }

        /// <summary>
        /// OnUpdatePlayer ignores both its parameters and only dispatches unloadPreloader.
        /// </summary>
        void OnUpdatePlayer(string result, object data)
        {
			unloadPreloader.Dispatch();
        }
		/// <summary>
		/// The destination depends on the static Networking.CorporateSettings: two settings go to
		/// "camp", and every other value goes to "ui_hub". Both calls pass false.
		/// </summary>
		void OnClickBackButton()
		{
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                enterSceneTransition.Dispatch("camp", false);
            }
            else
            {
                enterSceneTransition.Dispatch("ui_hub", false);
            }
		}
    }
}
