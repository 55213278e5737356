/*
 * Mediates the main hub panel by wiring the view's button signals to scene transitions and popups,
 * and by forwarding global hub signals to the view. On registration, when online, it starts
 * achievements, loads game events and may check the client version. It then runs a chain of
 * asynchronous callbacks: IsPVPRunning, GetApplyPVPRewards, a reward coroutine and UpdatePlayer.
 * Every branch of that chain ends in OnFinishedCheckingPVPRewards, which hides the preloader and
 * builds the critter hub. When the scene contexts finish loading, the camp scene or the intro is
 * started, depending on corporate settings and tutorial state. OnRemove detaches the listeners
 * added in OnRegister and the asset-bundle handler added in GenerateCritterHub.
 */
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using AssemblyCSharp;


namespace zalsario
{
	public class StartLevelPanelMediator : Mediator
	{

        [Inject]
        public StartLevelPanelView view { get; set; }

		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject("NetworkingPVP")]
		public INetworkingPVP networkingPVP { get; set; }
		
		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition { get; set; }

		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }

		[Inject]
		public UpdateGameSettingsSignal updateGameSettings { get; set; }
		
		[Inject]
		public EnableMainHubSignal enableMainHubSignal { get; set; }
		
		[Inject]
		public DisableMainHubSignal disableMainHubSignal { get; set; }
		
		[Inject]
		public HighlightButtonSignal highlightButton { get; set; }

		[Inject]
		public StartIntroSignal startIntro { get; set; }

		[Inject]
		public StartLoreSignal startLore { get; set; }

		[Inject]
		public IPlayer player { get; set; }

		[Inject]
		public ExitSceneTransitionSignal finishedLoadingContext { get; set; }

		[Inject]
		public DisableCritterSignal disablecritter {get;set;}
		[Inject]
		public EnableCritterSignal enablecritter {get;set;}

		[Inject]
		public OnShowCreditsPageSignal showCreditsSignal { get; set; }

		[Inject]
		public HideCommonUISignal hideCommonUISignal { get; set; }

        [Inject]
        public ShowCommonUISignal showCommonUISignal { get; set; }

		[Inject]
		public ITutorial tutorial { get; set; }

		[Inject]
		public IPlayeraAchievementsManager apm { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject]
		public DisableAchievementIcon disableAchievment { get; set; }

		[Inject]
		public SetButtonLockSignal lockButtonOnCommonSignal { get; set; }

		[Inject]
		public DisplayItemSignal displayItem { get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloader { get;set;}
		
		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get;set;}
		
		[Inject]
		public NetworkingMessageSignal networkingMessageSignal { get; set; }

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated { get; set; }

		[Inject]
		public IGameEventManager gameEventManager { get; set; }

		[Inject]
        public LoadPopUpSignal loadPopUpSignal { get; set; }

		[Inject]
        public EnableViewSignal enableViewSignal { get; set; }

		bool isLoadingPVPRewards = true;

		/// <summary>
		/// Subscribes all view and global signals first, then starts the online-only work and the
		/// PVP reward check that leads to the hub being built.
		/// </summary>
		public override void OnRegister()
		{
            view.loadPopUpSignal.AddListener(ShowPopUp);
			view.clickSettingsSignal.AddListener(OnClickSettings);
			view.clickShopSignal.AddListener(OnClickShop);
			view.clickStorageSignal.AddListener(OnClickStorage);
			view.clickCampSignal.AddListener(OnClickCamp);
			view.startQuestBtnSignal.AddListener(OnStartQuest);
			view.clickShrineBtnSignal.AddListener(OnStartShrine);
			view.clickPVPBtnSignal.AddListener(OnStartPVP);
			view.clickPanda.AddListener(ShowCredits);
			view.onFinishInit.AddListener (LoadAchievements);

			enableMainHubSignal.AddListener(OnEnableView);
			disableMainHubSignal.AddListener(OnDisableView);
			
			highlightButton.AddListener(OnHighlightButton);
			finishedLoadingContext.AddListener(OnFinishedLoadingContexts);
			updateGameSettings.AddListener(OnUpdateGameSettings);
			
			disablecritter.AddListener(CritterDisable);
			enablecritter.AddListener(CritterEnable);
            enableViewSignal.AddListener(EnableView);

			view.lockCommonButton.AddListener (LockButtons);

			if (networking.isConnected)
			{
				view.RunAchievements();

                UpdateGameEvents();

				// The client version is checked only while the corporate settings still hold the
				// enum's default value, and the empty callback means the result is not used here.
				if (Networking.CorporateSettings == default(CORPORATE_SETTINGS))
				{
					networking.CheckClientVersion (() => { });
				}
			}

			// The reward check runs both online and offline; offline it goes straight to building
			// the hub.
			GetApplyPVPRewards();
			// If you got your reward from the PVP, consume it.
			if (PlayerPrefs.HasKey("receivedasparagus") && PlayerPrefs.GetInt("receivedasparagus") == 1)
			{
				// Remove the asparagus.
				player.RemoveItem("food", FoodLookup.GetFoodIdByName("asparagus").ToString(), "1");
				// Resetting the flag to 0 stops the item from being removed again on the next
				// registration.
				PlayerPrefs.SetInt("receivedasparagus", 0);
			}
		}

        /// <summary>
        /// Handles enableViewSignal: true shows the panel and false hides it, using the same view
        /// calls as OnEnableView and OnDisableView.
        /// </summary>
        void EnableView(bool shouldEnable)
        {
            if (shouldEnable)
            {
                view.EnableView();
            }
            else
            {
                view.DisableView();
            }
        }

        /// <summary>
        /// Forwards the view's popup request unchanged to the global LoadPopUpSignal.
        /// </summary>
        void ShowPopUp(POPUP_TYPE type, bool shouldDelay)
        {
            Debug.Log("SHOW POP UP!");
            loadPopUpSignal.Dispatch(type, shouldDelay);
        }

        void UpdateGameEvents()
        {
            // The result arrives in OnLoadGameEvents.
            networking.LoadGameEvents((NetworkingStorageCallback.ResultHandler)OnLoadGameEvents);
        }

        /// <summary>
        /// The event list is rebuilt only when data is an App42 Storage result, deserializing each
        /// JSON document into a ModelGameEvent. The manager is updated with the running server time
        /// in every case, so the events it already holds are still updated when no list arrives.
        /// </summary>
        void OnLoadGameEvents(string result, object data)
        {
            if (data is com.shephertz.app42.paas.sdk.csharp.storage.Storage)
            {
                List<IModelGameEvent> gameEvents = new List<IModelGameEvent>();
                foreach (com.shephertz.app42.paas.sdk.csharp.storage.Storage.JSONDocument doc in ((com.shephertz.app42.paas.sdk.csharp.storage.Storage)data).GetJsonDocList())
                {
                    gameEvents.Add(JsonFx.Json.JsonReader.Deserialize<ModelGameEvent>(doc.jsonDoc));
                }
                gameEventManager.RefreshGameEvents(gameEvents);
            }
            gameEventManager.UpdateGameEvents(NetworkingOnlineTicker.runningServerTime);
        }

		
		/// <summary>
		/// Online, a part-screen preloader is shown, and it stays up until
		/// OnFinishedCheckingPVPRewards unloads it. Offline, passing false as data makes
		/// OnGetIsPVPRunning take the not-running branch.
		/// </summary>
		void GetApplyPVPRewards()
		{
			if (networking.isConnected)
			{
				loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
				networkingPVP.IsPVPRunning ((NetworkingStorageCallback.ResultHandler)OnGetIsPVPRunning);
			}
			else
			{
				OnGetIsPVPRunning (string.Empty, false);
			}
		}
		
		void OnGetIsPVPRunning(string result, object data)
		{
			// data must be a boxed bool, because this unboxing cast throws for any other value.
			bool isRunning = (bool)data;
			
			Debug.Log ("pvp runnning: " + isRunning);
			
			if (isRunning)
			{
				networkingPVP.GetApplyPVPRewards(player, (NetworkingBackendCallback.ResultHandler)OnGetApplyPVPRewards);
			}
			else
			{
				OnFinishedCheckingPVPRewards();
			}
		}
		
		void OnGetApplyPVPRewards(string result, object data)
		{
			Debug.Log ("pvp rewards: " + result);
			
			ModelPVP rewards = (ModelPVP)data;
			
			// Rewards are granted only when rank is not -1 and gemRewards is non-zero. For
			// example, rank 3 with 0 gems grants nothing, even if coins, AP or items are set.
			if (rewards.rank != -1 && rewards.gemRewards != 0)
			{
				StartCoroutine(GiveGemAnim(rewards));
			}
			else
			{
				OnFinishedCheckingPVPRewards();
			}
		}
		
		/// <summary>
		/// Waits one frame, shows the ruby icon, then adds gems, action points and coins to the
		/// player. For each itemRewards row, its first three elements are passed in order as
		/// AddItem's arguments.
		/// </summary>
		IEnumerator GiveGemAnim (ModelPVP rewards)
		{
			yield return null;

			displayItem.Dispatch("ruby-icon");

			player.gems += rewards.gemRewards;
			player.actionPoints += rewards.apRewards;
			player.coins += rewards.coinRewards;
			for(int i = 0; i < rewards.itemRewards.Length; i++)
			{
				player.AddItem(rewards.itemRewards[i][0], rewards.itemRewards[i][1], rewards.itemRewards[i][2]);
			}

			// After one second the congratulation message appears. The player is saved only once
			// the message is confirmed, and the save callback then finishes the check.
			yield return new WaitForSeconds(1.0f);

			networkingMessageSignal.Dispatch("Congratulations! You won " + rewards.gemRewards + " rubies from the PVP!", 
			                                 NETWORKING_MESSAGE_TYPE.OK, 
			                                 delegate(bool subResult) {

				if (networking.isConnected)
				{
					networking.UpdatePlayer (player, (NetworkingStorageCallback.ResultHandler)OnUpdatePlayer);
				}
				else
				{
					OnFinishedCheckingPVPRewards();
				}

			});
		}
		
		/// <summary>
		/// Announces the changed player data before finishing; the save result is not inspected.
		/// </summary>
		void OnUpdatePlayer(string result, object data)
		{
			playerDataUpdated.Dispatch();
			OnFinishedCheckingPVPRewards();
		}

		/// <summary>
		/// Common end of every PVP reward path. Order matters: the preloader is hidden, the hub is
		/// built, and only then are the critters arranged.
		/// </summary>
		void OnFinishedCheckingPVPRewards()
		{
			unloadPreloader.Dispatch();
			GenerateCritterHub();
			player.ArrangeCritters();
		}

		void OnFinishedLoadingContexts()
		{
			// Under the TELNOTIX and MIRIZO corporate settings the camp scene is entered directly.
			// Otherwise an unfinished tutorial starts the intro a frame later, and in both of
			// those cases the intro cover is removed.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				enterSceneTransition.Dispatch ("camp", false);
			} else if (!gameSettings.isTutorialFinished) {
				StartCoroutine (DispatchStartIntro ());
				view.RemoveCoverForIntro();
			} else {
				view.RemoveCoverForIntro();
			}
		}
		private void LockButtons()
		{
			lockButtonOnCommonSignal.Dispatch ();
		}
		
		void GenerateCritterHub()
		{
			// Guest players' tutorial status is read from PlayerPrefs keys that carry the guest
			// prefix.
			string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

			// The hub cover lasts 2 seconds while the tutorial is unfinished, and 0.5 seconds
			// otherwise.
			if (!gameSettings.isTutorialFinished) {
						view.CoverHubForSecondsTrigger (2);
				} else {
						view.CoverHubForSecondsTrigger (0.5f);
				}

			// From here the view receives asset-bundle load events, and OnRemove unsubscribes it.
			assetBundleManager.OnAssetBundleAssetLoaded += view.HandleOnAssetBundleAssetLoaded;
			view.OnUpdateGameSettings(gameSettings);
			
			// Uses the active critter's type when activeCritterIndex is in range; otherwise it
			// falls back to the first critter. For example, index 5 with 3 critters picks
			// critters[0]. With a null or empty array the view is not initialised.
			if(player.critters != null && player.critters.Length > player.activeCritterIndex && player.activeCritterIndex >= 0)
			{	
				view.init(player.critters[player.activeCritterIndex].type);
			}

			else if (player.critters != null && player.critters.Length >= 1)
			{
				view.init(player.critters[0].type);
			}

			// Once the status is END_TUTORIAL it is not reread. Otherwise it is reloaded from
			// PlayerPrefs, where a missing key yields 0.
			if (tutorial.tutorialStatus != TUTORIAL_STATUS.END_TUTORIAL)
			{
				tutorial.tutorialStatus = (TUTORIAL_STATUS)PlayerPrefs.GetInt(guestDataPrefix + "TutorialStatus");;
			}

			// At CAMP_REST_FEED_INTRO the achievement icon is disabled and the camp button is
			// highlighted; this mediator's own OnHighlightButton passes the highlight to the view.
			if (tutorial.tutorialStatus == TUTORIAL_STATUS.CAMP_REST_FEED_INTRO)
			{
				disableAchievment.Dispatch ();
				highlightButton.Dispatch("camp");
			}
		}

		/// <summary>
		/// Waits one frame, rereads the tutorial status the same way GenerateCritterHub does, then
		/// dispatches the intro start.
		/// </summary>
		IEnumerator DispatchStartIntro()
		{
			string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
			yield return null;

			if (tutorial.tutorialStatus != TUTORIAL_STATUS.END_TUTORIAL)
			{
				tutorial.tutorialStatus = (TUTORIAL_STATUS)PlayerPrefs.GetInt(guestDataPrefix + "TutorialStatus");;
			}

			startIntro.Dispatch ();
		}
		
		void OnEnableView()
		{
			view.EnableView();
		}
		
		void OnDisableView()
		{
			view.DisableView();
		}

		public override void OnRemove()
		{
			assetBundleManager.OnAssetBundleAssetLoaded -= view.HandleOnAssetBundleAssetLoaded;
			view.clickSettingsSignal.RemoveListener(OnClickSettings);
			view.clickShopSignal.RemoveListener(OnClickShop);
			view.clickStorageSignal.RemoveListener(OnClickStorage);
			view.clickCampSignal.RemoveListener(OnClickCamp);
			view.startQuestBtnSignal.RemoveListener(OnStartQuest);
			view.clickShrineBtnSignal.RemoveListener(OnStartShrine);
			view.clickPVPBtnSignal.RemoveListener(OnStartPVP);
		    view.clickPanda.RemoveListener(ShowCredits);

			disablecritter.RemoveListener(CritterDisable);
			enablecritter.RemoveListener(CritterEnable);
			
			enableMainHubSignal.RemoveListener(OnEnableView);
			disableMainHubSignal.RemoveListener(OnDisableView);
			
			highlightButton.RemoveListener(OnHighlightButton);
            enableViewSignal.RemoveListener(EnableView);
			updateGameSettings.RemoveListener(OnUpdateGameSettings);
			finishedLoadingContext.RemoveListener(OnFinishedLoadingContexts);

			view.onFinishInit.RemoveListener(LoadAchievements);
			view.lockCommonButton.RemoveListener (LockButtons);

            view.loadPopUpSignal.RemoveListener(ShowPopUp);
		}

		void CritterDisable()
		{
			view.DisableCritter();
		}
		
		void CritterEnable()
		{
			view.EnableCritter();
		}
		
		void OnClickSettings()
		{
			hideCommonUISignal.Dispatch();
		}
		
		void OnClickShop()
		{
			enterSceneTransition.Dispatch("shop", false);
		}
		
		void OnClickStorage()
		{
			// The stable scene opens through the asset-bundle transition when asset bundles are in
			// use, and through the plain scene transition otherwise.
			if (AssetBundleManager.useAssetBundles)
			{
				enterABSceneTransitionSignal.Dispatch("stable", false);
			}
			else
			{
				enterSceneTransition.Dispatch("stable", false);
			}
		}
		
		void OnClickCamp()
		{
			enterSceneTransition.Dispatch("camp", false);
		}
		
		void OnStartQuest()
		{
			enterSceneTransition.Dispatch("quest", false);
		}
		
		void OnStartShrine()
		{
			enterSceneTransition.Dispatch("shrine", false);
		}

		void OnStartPVP()
		{
			// The click is ignored for guest players.
			if (Networking.staticIsGuest) return;
			
			// Uses the same asset-bundle or plain transition choice as OnClickStorage.
			if (AssetBundleManager.useAssetBundles)
			{
				enterABSceneTransitionSignal.Dispatch("pvp", false);
			}
			else
			{
				enterSceneTransition.Dispatch("pvp", false);
			}
		}

		void OnUpdateGameSettings()
		{
			view.OnUpdateGameSettings(gameSettings);
		}
		
		void OnHighlightButton(string button)
		{
			view.OnHighlightButton(button);
		}
		private void ShowCredits()
		{
			showCreditsSignal.Dispatch ();
		}

		/// <summary>
		/// The achievement run starts 5 seconds after the view finishes init, and only if the
		/// manager reports its first run as not yet done.
		/// </summary>
		void LoadAchievements()
		{
			if (!apm.GotDoneOnFirstRun()) 
			{
				StartCoroutine(SomeDelay());
			}
		}
		
		IEnumerator SomeDelay()
		{
			yield return new WaitForSeconds(5);
			apm.Run(player, gameSettings, networking);
		}
	}
}
