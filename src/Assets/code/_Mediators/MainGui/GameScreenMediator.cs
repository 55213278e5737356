/*
 * Drives the title screen view. On registration it wires view and global signals and shows the
 * build version. It then starts networking, starts the menu directly, or reloads "ui_hub" when
 * returning from another context. A touch is routed to in-game event ads, the daily reward window,
 * or the normal touch signal; the last two also destroy this object. Listeners added in OnRegister
 * are removed in OnRemove, which OnDestroy calls. After confirmation, the login-different-user
 * path disconnects and resets the app.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
    public class GameScreenMediator : strange.extensions.mediation.impl.Mediator {

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {get;set;}

        [Inject]
        public GameScreenView view {get;set;}

        [Inject]
        public GameScreenTouchSignal gameScreenTouch {get;set;}
		
        [Inject]
        public StartMainMenuSignal startMainMenuSignal { get; set;}

        [Inject]
        public InitializeNetworkSignal initializeNetworkSignal { get; set;}

        [Inject]
        public FinishedLoadingContextsSignal finishedLoadingContext { get; set;}

        [Inject]
        public LoadRewardManagerWindowSignal rewardManagerSignal { get; set;}

        [Inject]
        public LoadIngameAdsSignal ingameAdsSignal { get; set;}

        [Inject]
        public OnEndIngameAdsSignal endIngameAdsSignal { get; set;}

        [Inject]
        public IGameSettingsModel gameSettings { get; set;}

        [Inject]
        public IPlayer player { get; set;}

        [Inject("Networking")]
        public INetworking networking { get; set;}

        [Inject]
        public NetworkingMessageSignal networkingMessageSignal { get; set;}

        [Inject]
        public GameScreenEnableTouchSignal gameScreenEnableTouchSignal { get; set;}

        [Inject]
        public IIngameAdsManager adsManager { get; set;}

        /// <summary>
        /// Its handler destroys this object without re-running touch routing, unlike
        /// endIngameAdsSignal.
        /// </summary>
        [Inject]
        public OnEndIngameAdsSignalDestroyMain destroyMeToo {get;set;}

        [Inject]
        public LoadPreloaderSignal loadPreloader {get;set;}

        [Inject]
        public UnloadPreloaderSignal unloadPreloader {get;set;}

        [Inject]
        public StartLoreSignal startLore {get;set;}

        [Inject]
        public IPlayeraAchievementsManager apm {get;set;}

        [Inject]
        public IGameSettingsModel gameSettingsModel { get; set;}

        [Inject]
        public LoadMainContextNewSignal loadMainContextNewSignal {get;set;}

        [Inject]
        public LoadMainABContextSignal loadMainABContextSignal {get;set;}

        [Inject]
        public LoadThemesSignal loadThemesSignal { get; set;}

        [Inject]
        public OnThemesLoadedSignal onThemesLoadedSignal { get; set;}

        [Inject]
        public IGameEventManager gameEventManager { get; set;}

        [Inject]
        public ShowSplashScreenSignal showSplashScreenSignal { get; set;}

        [Inject]
        public HideSplashScreenSignal hideSplashScreenSignal { get; set;}

        public override void OnRegister () {
            view.touchScreenSignal.AddListener(OnTouchScreen);
            finishedLoadingContext.AddListener(OnStartMainMenu);
            view.loginDiffUserSignal.AddListener(OnLoginDiffUser);
            gameScreenEnableTouchSignal.AddListener(OnEnableTouch);
            // A C# event rather than a signal, so it needs the matching -= in OnRemove.
            networking.OnNetworkingInitialized += SetUserName;
            startMainMenuSignal.AddListener(OnTapToPlay);
            endIngameAdsSignal.AddListener(EndIngameAds);
            destroyMeToo.AddListener(EndIngameAdsAndMe);
            showSplashScreenSignal.AddListener(OnShowSplashScreen);
            hideSplashScreenSignal.AddListener(OnHideSplashScreen);

            // Appended, so any text already in the label stays as a prefix.
            view.buildVersion.text += MainBootstrap.mainBootStrap.buildVersion;
            view.Init(gameSettings);

            //LOGICA PARA LOAD CONTEXTS
            //If the previous contexts exists it's because the CONTEXT was unloaded beforre the change
            if (string.IsNullOrEmpty(gameSettingsModel.previousContext)) {
                //If the login already happened is because it was in the Loading new context and not the first scene.
                //Not doing this check it would NULL (Previous context already loaded)
                if (!gameSettingsModel.isMainMenuStarted) {
                    // Reached on first start, when MainStartCommand has left isMainMenuStarted
                    // false. With networking on, the network init signal carries the bootstrap's
                    // useFB flag; otherwise the menu starts immediately.
                    if (MainBootstrap.mainBootStrap.useNetworking) {
                        initializeNetworkSignal.Dispatch(MainBootstrap.mainBootStrap.useFB);
                    } else {
                        OnThemesLoaded();
                    }
                } else if (string.IsNullOrEmpty(gameSettingsModel.previousContext)) {
                    // Reached when GameScreenTouchCommand has already set isMainMenuStarted and no
                    // previous context is recorded, so the hub is loaded through the new loader.
                    loadMainContextNewSignal.Dispatch("ui_hub");
                }
            }
        }

        /// <summary>
        /// Only dispatches startMainMenuSignal, whose listener is OnTapToPlay.
        /// </summary>
        protected void OnThemesLoaded() {
            startMainMenuSignal.Dispatch();
        }

        public override void OnRemove () {
            view.touchScreenSignal.RemoveListener(OnTouchScreen);
            finishedLoadingContext.RemoveListener(OnStartMainMenu);
            view.loginDiffUserSignal.RemoveListener(OnLoginDiffUser);
            gameScreenEnableTouchSignal.RemoveListener(OnEnableTouch);
            networking.OnNetworkingInitialized -= SetUserName;
            startMainMenuSignal.RemoveListener(OnTapToPlay);
            endIngameAdsSignal.RemoveListener(EndIngameAds);
            destroyMeToo.RemoveListener(EndIngameAdsAndMe);
            showSplashScreenSignal.RemoveListener(OnShowSplashScreen);
            hideSplashScreenSignal.RemoveListener(OnHideSplashScreen);
        }

        private void OnShowSplashScreen(){
            view.ShowSplashScreen();
        }

        private void OnHideSplashScreen(){
            view.HideSplashScreen();
        }

        private void OnStartMainMenu () {
        }

        private void OnTouchScreen () {

            // && binds tighter than ||, so view.forceInGameAds alone is enough. Otherwise, ads
            // need a finished tutorial, no current ad page, a non-guest, at least one game event
            // and events enabled.
            if (gameSettings.isTutorialFinished && adsManager.GetCurrentAds() == null && !Networking.staticIsGuest 
                && gameEventManager.gameEvents.Count > 0 && GameEventManager.isEventsEnabled
                || view.forceInGameAds)
            {
                view.forceInGameAds = false;
                LoadIngameAds();
            }
            // Redirect to the daily reward if it is in the next time to see it and the touch starts the tutorial.
            else if (view.forceDailyRewardToShow || (gameSettings.isNetworkLoaded && !((Networking)networking).loggingInFirstTimeUser 
                    && !((Networking)networking).loggingInFirstTimeAsGuest && gameSettings.isTutorialFinished)) {
                // Chosen when the reward is forced, or when the network is loaded, neither
                // first-time flag is set and the tutorial is finished. The view's force flag is
                // passed to the reward window.
                rewardManagerSignal.Dispatch(view.forceDailyRewardToShow);
                // Destroying the object makes Unity call OnDestroy, which removes every listener.
                UnityEngine.Object.Destroy(gameObject);
            } else {
                // Fallback when neither ads nor the reward window apply. The touch signal is
                // dispatched before the object is destroyed.
                gameScreenTouch.Dispatch();
                UnityEngine.Object.Destroy(gameObject);
            }
        }

        private void OnTapToPlay () {

            // Removes the preloader and ensures the online ticker exists before the touch label
            // invites input.
            unloadPreloader.Dispatch();
            DoCustomNetworkingCode();

            view.ShowTouchLabel();

            if (networking.isConnected) {
                view.EnableLoginDiffUSerBtn();
            }
            view.DisableLoginDiffUSerBtn();
        }

        private void DoCustomNetworkingCode() {
            // Creates a ticker only when none exists, so repeated taps keep a single ticker.
            if (networking.onlineTicker == null) {
                networking.CreateOnlineTicker();
            }
        }

        private void OnLoginDiffUser() {
            networkingMessageSignal.Dispatch("Current FB user will be logged out so you can login as a different user.",
                NETWORKING_MESSAGE_TYPE.YES_NO, OnLoginDiffUserYesNo);
        }

        private void OnLoginDiffUserYesNo(bool choseYes) {
            if (choseYes) {
                // Touch is disabled first so no touch routing runs while the disconnect is in
                // progress.
                gameScreenEnableTouchSignal.Dispatch(false);
                view.DisableLoginDiffUSerBtn();
                // Subscribe before Disconnect; the handler unsubscribes itself before ResetApp.
                networking.OnNetworkingDisconnected += HandleOnNetworkingDisconnected;
                networking.Disconnect(true);
            }
        }

        private void HandleOnNetworkingDisconnected() {
            networking.OnNetworkingDisconnected -= HandleOnNetworkingDisconnected;
            MainBootstrap.mainBootStrap.ResetApp();
        }

        private void OnEnableTouch(bool isEnabled) {
            if (isEnabled) {
                view.ShowTouchLabel();
            } else {
                view.HideTouchLabel();
            }
        }

        private void SetUserName () {
            // Casts to the concrete Networking class to read the first-time-user flag, which the
            // view receives alongside the user name.
            view.SetTrainerName(networking.user.userName, ((Networking)networking).loggingInFirstTimeUser);
        }

        private void EndIngameAds() {
            // After ads end, touch routing runs again as if the screen were tapped. forceInGameAds
            // was cleared before the ads, so it no longer forces them.
            OnTouchScreen();
        }

        private void LoadIngameAds() {
            // The page is stored in the ads manager before the ads signal is dispatched.
            adsManager.SetAdsPage(CreateIngameAdsFromEventData());
            ingameAdsSignal.Dispatch();
        }

        // Builds the ingame ads from the game event data.
        private IngameAds[] CreateIngameAdsFromEventData() {
            // One entry per game event. The view mode starts at one ad and is raised for 2, 3 or 4
            // events, so 5 or more events keep SHOW_1_ADS while the array still holds all of them.
            IngameAds[] newAds = new IngameAds[gameEventManager.gameEvents.Count];
            view.ads_mode = ADS_TYPE.SHOW_1_ADS;

            switch (gameEventManager.gameEvents.Count) {
                case 1: 
                    view.ads_mode = ADS_TYPE.SHOW_1_ADS;
                    break;
                case 2: 
                    view.ads_mode = ADS_TYPE.SHOW_2_ADS;
                    break;
                case 3: 
                    view.ads_mode = ADS_TYPE.SHOW_3_ADS;
                    break;
                case 4: 
                    view.ads_mode = ADS_TYPE.SHOW_4_ADS;
                    break;
                default:
                    break;
            }

            for (int i = 0; i < gameEventManager.gameEvents.Count; i++) {
                IModelGameEvent currentGameEvent = gameEventManager.gameEvents[i];
                // Each ad takes the event's name, type and banner URL, a fixed "ruby-icon" key, an
                // empty string and false. The destination string is parsed into
                // WINDOW_DESTINATION.
                newAds[i] = new IngameAds(currentGameEvent.eventName, currentGameEvent.eventType, "ruby-icon", "", 
                                          Utilities.GetEnumValueFromString<WINDOW_DESTINATION>(gameEventManager.gameEvents[i].destination), false, gameEventManager.gameEvents[i].bannerUrl);
            }
            return newAds;
        }

        private void EndIngameAdsAndMe() {
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Unity calls this on destruction. It runs the base OnRemove, then this class's override,
        /// so the listeners added in OnRegister are removed.
        /// </summary>
        private void OnDestroy(){
            base.OnRemove();
            OnRemove();
        }
    }
}
