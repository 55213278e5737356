/*
 * Bootstraps the game scene as a StrangeIoC ContextView. On Start it sets the anti-cheat crypto
 * keys, keeps the screen awake, resets the networking singletons, removes third-party scene
 * objects chosen by corporateSettings, sets the tutorial styles, hooks the networking error event
 * and then creates MainContext. Once hasStarted is true, ResetApp can restart the game, either
 * from a networking error code or from Update when the static resetOnResume flag is set while the
 * app is not paused. OnGUI draws a player-prefs debug window and, in admin mode, buttons that
 * change the injected player and push it to the server. Update also counts down the static ad gate
 * so it reopens after a cooldown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.impl;
using CodeStage.AntiCheat.ObscuredTypes;
using AssemblyCSharp;

namespace zalsario
{
    /// <summary>
    /// The first instance to run InitializeContext is stored in the static mainBootStrap, and the
    /// admin Reset Progress buttons read the PlayerPrefsDelete component from that stored object,
    /// not from this one.
    /// </summary>
    public class MainBootstrap : ContextView 
    {
        // SIGNALS
        [Inject] public LoadPopUpSignal loadPopUpSignal { get; set; }
        [Inject] public UnloadPopUpSignal unloadPopUpSignal { get; set; }
        /// <summary>
        /// The admin cheat buttons change this player in place and then send the whole object
        /// through networking.UpdatePlayer.
        /// </summary>
        [Inject] public IPlayer player { get; set; }
        /// <summary>
        /// Bound under the "Networking" name, which is separate from the NetworkingGO singleton
        /// that InitializeContext hooks for errors.
        /// </summary>
        [Inject("Networking")] public INetworking networking { get; set; }
        // bool switches
        public bool useNetworking;
        public bool useNetworkingTestApp;
        /// <summary>
        /// InitializeContext turns useNetworking on whenever this is true; its else branch runs
        /// only when useFB is already false.
        /// </summary>
        public bool useFB;
        public bool useAssetBundles;
        public bool useInactivityTimer;
        public bool skipAssetBundleChecking;
        public bool enableGameEvents;
        /// <summary>
        /// Overwritten in InitializeContext with the value of useNetworkingTestApp, so whatever is
        /// set here in the inspector has no lasting effect.
        /// </summary>
        public bool noMetrics;
        /// <summary>
        /// Gates the Escape-key toggle of adminMode and the touch scrolling in Update.
        /// </summary>
        public bool RichMode;
        [HideInInspector] public bool isQueueingEnabled;
        public bool isTutorialFinished = true;
        /// <summary>
        /// When true, OnGUI draws the window that DisplayPlayerPrefs fills, on every GUI pass.
        /// </summary>
        public bool showPlayerPrefs = true;
        public bool useDrawCallBatching = true;
        
        public int netInfoUpdateTimeIntervalSecs;
        public int gameUpdateTimeIntervalSecs;
        public int inactivityTimeLimitSecs;
        /// <summary>
        /// Copied to AssetBundleManager.loadTimeDelay during InitializeContext.
        /// </summary>
        public float assetLoadDelay;
        
        public string buildVersion = "2.1.1";
        public string assetGroupCode = String.Empty;
        
        // enums
        public BATTLE_MINIGAME_TYPE battleMinigameType;
        /// <summary>
        /// Copied to the static Networking.CorporateSettings in InitializeContext, and that copy
        /// decides which objects are destroyed and which tutorial styles are used. OnGUI reads both
        /// this field and the static copy.
        /// </summary>
        public CORPORATE_SETTINGS corporateSettings;
        
        /// <summary>
        /// Set only as the last step of InitializeContext. ResetApp returns early while it is
        /// false.
        /// </summary>
        private bool hasStarted = false;
        
        // statics
        public static bool isAppPaused = false;
        /// <summary>
        /// Cleared in InitializeContext, so each new instance starts with it off.
        /// </summary>
        public static bool resetOnResume = false;
        public static MainBootstrap mainBootStrap;
        
        [Range(1.0f, 20.0f)]
        public float forceTimeScale = 1f;

        /// <summary>
        /// Scroll offset of the admin probabilities view. GUILayout.BeginScrollView updates it, and
        /// Update also adds touch drag deltas to its y.
        /// </summary>
        public Vector2 scrollPosition;
        /// <summary>
        /// Text shown in the admin scroll view. Start and the Clear button both reset it to the
        /// same header.
        /// </summary>
        public string longString;
        GUIStyle style;
        /// <summary>
        /// Toggled by Escape in RichMode and flipped by the Heyzap test-suite button. All admin
        /// controls in OnGUI require it.
        /// </summary>
        [HideInInspector] public bool adminMode = false;

        //multiple ad control
        public static bool isOkToShowAdd = true;
        /// <summary>
        /// Seconds counted since the gate closed. With the threshold at 300, a closed gate reopens
        /// after five minutes of frame time, which is about 18000 frames at 60 fps.
        /// </summary>
        float timeWithoutAd = 0;
        float adTimeShowAgainThreshold = 300;

        /// <summary>
        /// Logs the persistent data path; Unity runs this before Start.
        /// </summary>
        void Awake()
        {
            Debug.Log ("persistent data path: " + Application.persistentDataPath);

        }
        
        // Use this for initialization
        void Start () {
            // The keys are set first in Start, ahead of InitializeContext building the context.
            // Changing any of these values changes how obscured values and ObscuredPrefs entries
            // are encrypted, so data saved under the old keys may no longer read back.
            ObscuredPrefs.SetNewCryptoKey("YOUR_OBSCURED_CRYPTO_KEY");
            ObscuredInt.SetNewCryptoKey(381264);
            ObscuredLong.SetNewCryptoKey(14827542);
            ObscuredQuaternion.SetNewCryptoKey(9354);
            ObscuredSByte.SetNewCryptoKey(109);
            ObscuredShort.SetNewCryptoKey(178);
            ObscuredString.SetNewCryptoKey("YOUR_OBSCURED_CRYPTO_KEY");
            ObscuredUInt.SetNewCryptoKey(723654);
            ObscuredUShort.SetNewCryptoKey(179);
            ObscuredULong.SetNewCryptoKey(712365);
            ObscuredVector2.SetNewCryptoKey(23459);
            ObscuredVector3.SetNewCryptoKey(970839);
            
            // Device setup runs first. InitializeContext creates MainContext as its last step, so
            // all static setup is done before the context exists.
            InitializeDevice();
            InitializeContext();

            // Label style for the admin probabilities text: 20-point white text.
            style = new GUIStyle ();
            style.fontSize = 20;
            style.normal.textColor = Color.white;
            longString = "===============\nPROBABILITIES\n===============";

            // The Heyzap ad SDK is started only for TELNOTIX. OnGUI shows the Heyzap test-suite
            // button only when the static setting is TELNOTIX.
            if (corporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                Debug.Log("Initialize Heyzap....");
                Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            }

        }
        
        void InitializeDevice() {
            // Stops the device screen from dimming or locking while the game runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

       /// <summary>
       /// Unity calls this several times per frame for layout and input events. GUI.Button returns
       /// true only on the event that completes a click, so each admin action runs once per click.
       /// </summary>
       void OnGUI() {
			if (showPlayerPrefs) {
				// Uses the fixed window id -1234 and a 400x200 rect at the top-left corner.
				// DisplayPlayerPrefs draws its contents.
				GUILayout.Window (-1234, new Rect (0, 0, 400, 200), DisplayPlayerPrefs, "playerprefs");
			}

            if (adminMode)
            {
                // This block is only for LANTEVIA and LANTEVIA_DEMO, and it reads
                // LanteviaPluginView.Instance, so that singleton has to exist whenever admin mode
                // is on.
                if (corporateSettings == CORPORATE_SETTINGS.LANTEVIA || corporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                {
                    // Captured before the toggle button below, so after a click the status label
                    // still shows the old value until the next GUI pass.
                    string alwaysSuccess = LanteviaPluginView.Instance.alwaysSuccess.ToString();
                    // Reset Progress enables the PlayerPrefsDelete component on the object stored
                    // in mainBootStrap, sets tutorialClearState to 1 and calls ClearPrefs. The
                    // component has to be attached to that object for these calls to work.
                    if (GUI.Button(new Rect(0, 0, 200, 100), "Reset Progress"))
                    {
                        mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().enabled = true;
                        mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().tutorialClearState = 1;
                        mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().ClearPrefs();
                    }

                    if (GUI.Button(new Rect(0, 100, 200, 100), "Toggle Always Succeed"))
                    {
                        LanteviaPluginView.Instance.alwaysSuccess = !LanteviaPluginView.Instance.alwaysSuccess;
                    }

                    if (GUI.Button(new Rect(0, 200, 200, 100), "Toggle Daily Reward Pop Up"))
                    {
                        // Each popup toggle searches the scene for a live view of that popup. If
                        // none is found, it dispatches the load signal with false as the second
                        // argument; otherwise it dispatches the unload signal.
                        DailyRewardsPopUpView view = UnityEngine.Object.FindObjectOfType<DailyRewardsPopUpView>();
                        if (view == null)
                        {
                            loadPopUpSignal.Dispatch(POPUP_TYPE.DAILY_REWARD, false);
                        }
                        else
                        {
                            unloadPopUpSignal.Dispatch(POPUP_TYPE.DAILY_REWARD);
                        }
                    }

                    if (GUI.Button(new Rect(0, 300, 200, 100), "Toggle Daily OptIn Pop Up"))
                    {
                        JoinNowPopUpView view = UnityEngine.Object.FindObjectOfType<JoinNowPopUpView>();
                        if (view == null)
                        {
                            loadPopUpSignal.Dispatch(POPUP_TYPE.JOIN_NOW, false);
                        }
                        else
                        {
                            unloadPopUpSignal.Dispatch(POPUP_TYPE.JOIN_NOW);
                        }
                    }

                    // Status panel under the four buttons. It shows the captured always-succeed
                    // flag, whether the registration status is MYSTERY_BOX, the mobile number, the
                    // device unique id and the last mystery box data.
                    GUI.Box(new Rect(0, 400, 500, 100), string.Empty);
                    GUI.Label(new Rect(0, 400, 100, 20), alwaysSuccess);
                    GUI.Label(new Rect(0, 420, 500, 20), "isAskingForMysteryBox: " + (LanteviaPluginView.registrationStatus == LanteviaPluginView.REG_STATUS.MYSTERY_BOX));
                    GUI.Label(new Rect(0, 440, 500, 20), "mobileNumber: " + LanteviaPluginView.Instance.GetMobileNum());
                    GUI.Label(new Rect(0, 460, 500, 20), "udid: " + SystemInfo.deviceUniqueIdentifier);
                    GUI.Label(new Rect(0, 480, 500, 20), "mysteryBoxResponse: " + LanteviaPluginView.lastMysteryBoxData);
                }
            }

            // && binds tighter than ||, so this reads as (adminMode and the field is TELNOTIX) or
            // (the static setting is MIRIZO and adminMode). Both halves need adminMode, and they
            // read the two copies of the setting that InitializeContext made equal.
            if(adminMode && corporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO  && adminMode)
            {
                // Buttons sit on a grid of cells that are each 15% of the screen's width and
                // height, anchored to the bottom. On a 1920x1080 screen each cell is 288x162, the
                // bottom row starts at y 918, the row above starts at y 756, and the columns start
                // at x 0, 288, 576, 864 and 1152.
                if (GUI.Button(new Rect(0,
                                       Screen.height - Screen.height * 0.15f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Reset Progress"))
                {
                    mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().enabled = true;
                    mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().tutorialClearState = 1;
                    mainBootStrap.gameObject.GetComponent<PlayerPrefsDelete>().ClearPrefs();
                }
                
                if (GUI.Button(new Rect(Screen.width * 0.15f,
                                       Screen.height - Screen.height * 0.15f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Reset Maturity"))
                {
                    // Each cheat changes the player locally and then sends the whole player to the
                    // server. UpdatePlayerCallback receives the reply.
                    Utilities.ResetMaturity(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                if (GUI.Button(new Rect(Screen.width * 0.30f,
                                       Screen.height - Screen.height * 0.15f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Get Tokens"))
                {
                    Utilities.GetAllTokens(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                
                if (GUI.Button(new Rect(Screen.width * 0.45f,
                                       Screen.height - Screen.height * 0.15f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Get Energy"))
                {
                    // Adds 40 action points before the same server update.
                    player.IncreaseActionPoints(40);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                if (GUI.Button(new Rect(0,
                                       Screen.height - Screen.height * 0.3f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Make Critters Full"))
                {
                    Utilities.MakeAllCrittersFull(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                if (GUI.Button(new Rect(Screen.width * 0.15f,
                                       Screen.height - Screen.height * 0.3f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Make Critters Hungry"))
                {
                    Utilities.MakeAllCrittersHungry(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                
                if (GUI.Button(new Rect(Screen.width * 0.30f,
                                       Screen.height - Screen.height * 0.3f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Make All Critters Happy"))
                {
                    Utilities.MakeAllCrittersHappy(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }
                
                if (GUI.Button(new Rect(Screen.width * 0.45f,
                                       Screen.height - Screen.height * 0.3f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Make All Critters Unhappy"))
                {
                    Utilities.MakeAllCrittersUnhappy(player);
                    networking.UpdatePlayer(player, UpdatePlayerCallback);
                }

				// This if has no braces, so it guards only the Heyzap button below it. Pressing
				// that button opens the mediation test suite and flips adminMode, which hides all
				// admin controls on the next pass.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                if (GUI.Button(new Rect(Screen.width * 0.60f,
                                       Screen.height - Screen.height * 0.3f,
                                       Screen.width * 0.15f,
                                       Screen.height * 0.15f),
                               "Show Heyzap Ad Tester"))
                {
                    Heyzap.HeyzapAds.ShowMediationTestSuite();
                    adminMode = !adminMode;
                }
				
                // GUILayout panel that is 30% of the screen width and 40% of its height, drawn
                // after the fixed-rect buttons. Its scroll offset is the same scrollPosition that
                // Update moves with touch drags.
                scrollPosition = GUILayout.BeginScrollView (scrollPosition, "box", GUILayout.Width(Screen.width*0.3f), GUILayout.Height(Screen.height*0.4f));
                GUILayout.Label(longString, style);
                GUILayout.EndScrollView();
                // Clear restores the same header that Start writes.
                if (GUILayout.Button("Clear"))
                {
                    longString = "===============\nPROBABILITIES\n===============";
                }
            }
        }

        /// <summary>
        /// Empty callback passed to every admin UpdatePlayer call, so nothing is done with the
        /// reply string or object.
        /// </summary>
        void UpdatePlayerCallback(string str, object obj)
        {

        }

        /// <summary>
        /// Window body: the current UTC time, the estimated server time converted from
        /// NetworkingOnlineTicker.runningServerTime, and
        /// NetworkingOnlineTicker.userCurrentTimeInactive.
        /// </summary>
        void DisplayPlayerPrefs(int windowId) {
            GUILayout.Label ("Time: " + DateTime.UtcNow);
			GUILayout.Label ("Est. ServerTime: " + Utilities.ConvertUTCTimeStampToUTCDateTime(NetworkingOnlineTicker.runningServerTime));
			GUILayout.Label ("userCurrentTimeInactive: " + NetworkingOnlineTicker.userCurrentTimeInactive);
        }
        
        /// <summary>
        /// The steps run in this order: static flags and networking singletons are reset, the
        /// corporate setting is published, the error handler is hooked and MainContext is created.
        /// hasStarted is set last, so ResetApp refuses to run until all of this has finished.
        /// </summary>
        void InitializeContext() {

            // Unity's overloaded equality treats a destroyed object as null, so a new instance
            // replaces a stored reference to one that has been destroyed. A live earlier instance
            // stays stored.
            if(mainBootStrap == null)
            {
                mainBootStrap = this;
            }
            
            resetOnResume = false;
            
            // need to reset our networking singletons because of static
            Singleton<NetworkingGO>.Reset();
            Singleton<NetworkingPVPGO>.Reset();
            Singleton<NetworkingFacebook>.Reset();
            
            // Fix invalid combinations of networking variables as a result of inspector editing
            if(useFB) {
                // Facebook implies networking, so turning useFB on forces useNetworking on.
                useNetworking = true;
            } else if(useNetworking) {
                useFB = false;
            }
            
            Networking.CorporateSettings = corporateSettings;
            //depending on the corporate setting, destroy some objects/variables
            
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
                StartUp.StaticStart();
                DestroyChartboost();
                DestroyGameAnalytics();
                DestroyFlurry();
                DestroySoomla();
                DestroyInactivityTimer();
                DestroyOmniata();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_DEFAULT;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_DEFAULT;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_DEFAULT;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_DEFAULT;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_DEFAULT;
            }else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO){
                DestroyGameAnalytics();
                DestroyAppsFlyer();
                DestroySoomla();
                DestroyGoogleAnalytics();
                DestroyLanteviaPlugin();
                DestroyInactivityTimer();
                DestroyOmniata();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_STYLE_1;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_STYLE_1;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_STYLE_1;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_STYLE_1;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_STYLE_1;
            } else if(Networking.CorporateSettings == CORPORATE_SETTINGS.CAFE_BAZAAR) {
                DestroyChartboost();
                DestroyGameAnalytics();
                DestroyAppsFlyer();
                DestroyFlurry();
                DestroyGoogleAnalytics();
                DestroyLanteviaPlugin();
                DestroyInactivityTimer();
                DestroyOmniata();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_STYLE_1;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_STYLE_1;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_STYLE_1;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_STYLE_1;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_STYLE_1;
            } else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MELRILOR) {
                DestroyChartboost();
                DestroyGameAnalytics();
                DestroyAppsFlyer();
                DestroyFlurry();
                DestroySoomla();
                DestroyGoogleAnalytics();
                DestroyLanteviaPlugin();
                DestroyInactivityTimer();
                DestroyOmniata();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_STYLE_1;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_STYLE_1;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_STYLE_1;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_STYLE_1;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_STYLE_1;
            } else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                DestroyChartboost();
                DestroyGameAnalytics();
                DestroyAppsFlyer();
                DestroyFlurry();
                DestroySoomla();
                DestroyGoogleAnalytics();
                DestroyLanteviaPlugin();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_STYLE_1;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_STYLE_1;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_STYLE_1;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_STYLE_1;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_STYLE_1;
            } else {
                DestroyChartboost();
                DestroyGameAnalytics();
                DestroyAppsFlyer();
                DestroyFlurry();
                DestroySoomla();
                DestroyGoogleAnalytics();
                DestroyLanteviaPlugin();
                DestroyInactivityTimer();
                DestroyOmniata();
                Tutorial.TutorialStyleBattle = TUTORIAL_STYLE_BATTLE.BATTLE_STYLE_1;
                Tutorial.TutorialStyleFeed = TUTORIAL_STYLE_FEED.FEED_STYLE_1;
                Tutorial.TutorialStyleMain = TUTORIAL_STYLE_MAIN.MAIN_STYLE_1;
                Tutorial.TutorialStyleMinigame = TUTORIAL_STYLE_MINIGAME.MINIGAME_STYLE_1;
                Tutorial.TutorialStyleRest = TUTORIAL_STYLE_REST.REST_STYLE_1;
            }
            
            
            // Metrics are turned off exactly when the test app flag is on.
            noMetrics = useNetworkingTestApp;

            AssetBundleManager.loadTimeDelay = assetLoadDelay;

            // The error delegate is reset before HandleOnNetworkingError is added below. ResetApp
            // resets it again before reloading the scene.
            Singleton<NetworkingGO>.Instance.networking.ResetNetErrorDelegate();

            Singleton<NetworkingGO>.Instance.networking.OnNetworkingError += HandleOnNetworkingError;
            context = new MainContext(this);
            hasStarted = true;
        }

        /// <summary>
        /// Each Destroy helper looks up a scene object by its exact name and destroys it if found,
        /// skipping it if it is missing. Unity carries out Destroy at the end of the current frame,
        /// not immediately.
        /// </summary>
        void DestroyLanteviaPlugin() {
            GameObject temp = GameObject.Find("LanteviaPlugin");
            if(temp != null) {
                Destroy(temp);
            }
        }

        void DestroyInactivityTimer() {
            GameObject temp = GameObject.Find("InactivityTimer");
            if(temp != null) {
                Destroy(temp);
            }
        }

        void DestroyOmniata() {
            GameObject temp = GameObject.Find("Omniata");
            if(temp != null) {
                Destroy(temp);
            }
        }

        void DestroyGameAnalytics() {
            GameObject gameAnalytics = GameObject.Find("GameAnalytics");
            if(gameAnalytics != null) {
                Destroy(gameAnalytics);
            }
        }
        
        
        void DestroyChartboost() {
            // The lookup name must match exactly, including the " 1" suffix.
            GameObject chartboost = GameObject.Find("Chartboost 1");
            if(chartboost != null) {
                Destroy(chartboost);
            }
        }
        
        void DestroyAppsFlyer() {
            GameObject appsFlyer = GameObject.Find("AppsFlyerTrackerCallbacks");
            if(appsFlyer != null) {
                Destroy(appsFlyer);
            }
        }
        
        void DestroyFlurry() {
            GameObject flurry = GameObject.Find("Flurry");
            if(flurry != null) {
                Destroy(flurry);
            }
        }
        
        /// <summary>
        /// Removes two separate objects, CoreEvents and StoreEvents, with each one checked for null
        /// on its own.
        /// </summary>
        void DestroySoomla() {
            GameObject soomla= GameObject.Find("CoreEvents");
            if(soomla != null) {
                Destroy(soomla);
            }
            
            GameObject storeEvents = GameObject.Find("StoreEvents");
            if(storeEvents != null) {
                Destroy(storeEvents);
            }
        }
        
        void DestroyGoogleAnalytics() {
            GameObject gav3 = GameObject.Find("GAv3");
            if(gav3 != null) {
                Destroy(gav3);
            }
        }
        
        
        // Update is called once per frame
        void Update () {
            // Polls the static flags every frame. When resetOnResume is set and the app is not
            // paused, ResetApp runs.
            if(!isAppPaused && resetOnResume) {
                ResetApp();
            }
            
            if(RichMode)
            {
                // Unity also reports the Android back key as KeyCode.Escape, so on Android devices
                // that key toggles adminMode too.
                if (Input.GetKeyDown (KeyCode.Escape))
                {
                    adminMode = !adminMode;
                }
                
                if(adminMode)
                {
                    
                    if (Input.touchCount > 0)
                    {
                        // Only the first touch is read. A move with a deltaPosition.y of 10 adds
                        // 10 to scrollPosition.y.
                        Touch touch = Input.touches [0];
                        switch (touch.phase)
                        {
                        case TouchPhase.Moved:
                            // Get movement of the finger since last frame
                            scrollPosition.y += touch.deltaPosition.y;
                            break;
                        }
                    }
                }
            }
            
            // Time.deltaTime is scaled by Time.timeScale, so at a time scale of 2 the 300-second
            // threshold is reached after 150 real seconds.
            if(!isOkToShowAdd)
            {
                timeWithoutAd += Time.deltaTime;
                if(timeWithoutAd >= adTimeShowAgainThreshold)
                {
                    Debug.Log("OK TO SHOW AD!");
                    isOkToShowAdd = true;
                    timeWithoutAd = 0;
                }
            }
        }

        /// <summary>
        /// Only two response codes are handled here; all others are ignored. Both handled cases
        /// unsubscribe first, so a repeated error cannot trigger this handler again while the
        /// restart or quit is pending.
        /// </summary>
        void HandleOnNetworkingError (int resCode, object data) {
            if(resCode == (int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART) {
                Singleton<NetworkingGO>.Instance.networking.OnNetworkingError -= HandleOnNetworkingError;
                Debug.Log("encountered networking error, restarting app");
                ResetApp();
                Debug.LogWarning("finished resetting app from error");
            } else if(resCode == (int)NET_RESPONSE_CODE.ERROR_APP42_NEED_QUIT) {
                Singleton<NetworkingGO>.Instance.networking.OnNetworkingError -= HandleOnNetworkingError;
                Debug.Log("encountered networking critical error, closing app");
                // Application.Quit does nothing in the Unity editor.
                Application.Quit();
            }
        }
        
        /// <summary>
        /// Before InitializeContext has finished, this only logs a warning and returns. Otherwise
        /// it clears the error delegate and starts ResetAppCR, skipping the coroutine when Unity's
        /// equality reports this component as destroyed.
        /// </summary>
        public void ResetApp() {
            if(!hasStarted) {
                Debug.LogWarning("shouldn't reset here, class isn't initialized yet...");
                return;
            }
            
            Singleton<NetworkingGO>.Instance.networking.ResetNetErrorDelegate();
            
            if(this != null) {
                StartCoroutine(ResetAppCR());
            } else {
                Debug.Log("ResetApp called, but this object should already be destroyed, skipping...");
            }
        }
        
        /// <summary>
        /// Waits two seconds of scaled time, then destroys the two networking singleton objects and
        /// the online ticker object, and reloads the scene at build index 0.
        /// </summary>
        IEnumerator ResetAppCR() {
            Debug.Log("resetting app now");
            yield return new WaitForSeconds(2.0f);

            Destroy(Singleton<NetworkingGO>.Instance.gameObject);
            Destroy(Singleton<NetworkingPVPGO>.Instance.gameObject);
            // GameObject.Find returns null when no object named _network_online_ticker exists.
            Destroy(GameObject.Find("_network_online_ticker"));
           
            // reload the scene
            Application.LoadLevel(0);
            Debug.Log("finished resetting app now");
            
        }
        
    }
}
