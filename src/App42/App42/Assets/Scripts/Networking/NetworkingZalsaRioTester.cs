/*
 * Drives a test front end, built on Unity's immediate-mode GUI, that walks a player through login,
 * a main hub, settings and a device-to-device data transfer, optionally backed by a networking
 * layer and App42 storage. Screens live on a static stack of WINDOW_INDEX values. OnGUI draws the
 * top entry as a window, using the windowData row and the windowDelegates entry at that index, and
 * each Draw method moves between screens by pushing or popping. Networking events reach static
 * handlers, which either raise flags that OnGUI turns into login or username prompts, or push and
 * pop screens when player lookup, creation, saving or transfer finishes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using JsonFx.Json;
using zalsario;
using AssemblyCSharp;

/// <summary>
/// A MonoBehaviour whose shared state is almost all static, so that the static Draw methods handed
/// to GUI.Window as delegates can reach it. That state also persists beyond a single instance.
/// </summary>
public class NetworkingZalsaRioTester : MonoBehaviour {

    private static Rect windowRectFBLogin;
    private static Rect loginButtonRect;


    /// <summary>
    /// Fetched in Awake from the NetworkingGO singleton. Every handler and Draw method below
    /// reaches the network through this reference.
    /// </summary>
    private static INetworking networking;
    /// <summary>
    /// Static copies of the inspector toggles, made in Awake, because the static draw and event
    /// methods cannot read instance fields.
    /// </summary>
    private static bool isUseNetworking;
    public bool useNetworking = false;
    private static bool isUseFB;
    public bool useFB = false;
    private static bool isUseApp42TestApp;
    public bool useApp42TestApp = false;
    /// <summary>
    /// Set when the user picks the Facebook login. Nothing in this class reads it back.
    /// </summary>
    private bool isWaitingForFBLogin = false;

    /// <summary>
    /// Each row holds the id passed to GUI.Window and the window title. Row order must match
    /// WINDOW_INDEX and windowDelegates, because OnGUI indexes all three with the same stack value.
    /// </summary>
    private object [][] windowData = new object [][]
    {
        new object [] { 13370, "Splash" },
        new object [] { 13371, "About" },
        new object [] { 13372, "Credits" },
        new object [] { 13373, "Terms of Service" },
        new object [] { 13374, "Privacy Policy" },
        new object [] { 13375, "Main Hub" },
        new object [] { 13376, "Settings" },
        new object [] { 13377, "Shop" },
        new object [] { 13378, "Camp" },
        new object [] { 13379, "Quest" },
        new object [] { 133710, "Arena" },
        new object [] { 133711, "Betting" },
        new object [] { 133712, "Help Support" },
        new object [] { 133713, "Connecting" },
        new object [] { 133714, "Intro" },
        new object [] { 133715, "Data Transfer" },
        new object [] { 133716, "Data Transfer Old" },
        new object [] { 133717, "Data Transfer New" },
        new object [] { 133718, "Data Transfer Success" }
    };
    /// <summary>
    /// One draw callback per WINDOW_INDEX value, in enum order. Adding a screen means adding an
    /// enum member, a windowData row and a delegate here at the same position.
    /// </summary>
    private GUI.WindowFunction [] windowDelegates = new GUI.WindowFunction [] {
        DrawSplashDetails,
        DrawAboutDetails,
        DrawCreditsDetails,
        DrawTOSDetails,
        DrawPPDetails,
        DrawMainHubDetails,
        DrawSettingsDetails,
        DrawShopDetails,
        DrawCampDetails,
        DrawQuestDetails,
        DrawArenaDetails,
        DrawBettingDetails,
        DrawHelpSupportDetails,
        DrawConnectingDetails,
        DrawIntroDetails,
        DrawDataTransferDetails,
        DrawDataTransferOldDetails,
        DrawDataTransferNewDetails,
        DrawDataTransferSuccessDetails
    };

    /// <summary>
    /// The underlying values 0 to 18 are the indices into windowData, windowDelegates and
    /// menuChangeButtonsItem, and they are the values stored on windowstack.
    /// </summary>
    enum WINDOW_INDEX
    {
        SPLASH,
        ABOUT,
        CREDITS,
        TERMS_OF_SERVICE,
        PRIVACY_POLICY,
        MAIN_HUB,
        SETTINGS,
        SHOP,
        CAMP,
        QUEST,
        ARENA,
        BETTING,
        HELP_SUPPORT,
        CONNECTING,
        INTRO,
        DATA_TRANSFER,
        DATA_TRANSFER_OLD,
        DATA_TRANSFER_NEW,
        DATA_TRANSFER_SUCCESS
    };



    /// <summary>
    /// One flag per WINDOW_INDEX value, 19 in all. Only the MAIN_HUB, SHOP and SETTINGS slots are
    /// read, by MenuChangeButtons, to decide which bottom-bar buttons appear. OnGUI clears every
    /// flag each pass, so each Draw method must set the ones it wants.
    /// </summary>
    private static bool [] menuChangeButtonsItem = new bool [(int)WINDOW_INDEX.DATA_TRANSFER_SUCCESS + 1];
    /// <summary>
    /// Navigation history. The top entry is the screen OnGUI draws, pushing opens a screen and
    /// popping returns to the previous one. Awake seeds it with INTRO.
    /// </summary>
    private static Stack<int> windowstack = new Stack<int> ();
    /// <summary>
    /// The current player's data. It starts as a fresh Player and is replaced when the server
    /// returns or creates a player record. The hub's critter and currency displays read from it.
    /// </summary>
    private static IPlayer myPlayer = new Player ();

    /// <summary>
    /// Becomes true in HandleOnNetworkingInitialized. While false and networking is enabled,
    /// entering the hub starts networking first instead of opening the hub.
    /// </summary>
    private static bool isNetworkingInitialized = false;
    /// <summary>
    /// Prompt flags raised by networking events. OnGUI shows the login choice before the username
    /// prompt, and shows either one in place of the window stack.
    /// </summary>
    private static bool askLogin = false;
    private static bool askUsername = false;
    private static string editUsername = string.Empty;
    /// <summary>
    /// Upper bound on the username length. OnGUI trims longer input to this many characters.
    /// </summary>
    private static int editUsernameMaxChars = 8;
    private static string askUsernameText = string.Empty;

    /// <summary>
    /// Marks that settings may have changed. ButtonBack and MenuChangeButtons write the settings to
    /// PlayerPrefs and clear the flag when they find it set.
    /// </summary>
    private static bool saveLocalSettingsOnExit = false;
    private static bool settingsToggleMusic = true;
    private static bool settingsToggleSE = true;

    private static string editTransferUsername = string.Empty;
    private static string editTransferCode = string.Empty;


    /// <summary>
    /// Copies the inspector options into statics and puts INTRO at the bottom of the stack. The
    /// networking layer is configured and woken only when networking is enabled, and saved settings
    /// are loaded last.
    /// </summary>
    void Awake () {
        isUseNetworking = useNetworking;
        isUseFB = useFB;
        isUseApp42TestApp = useApp42TestApp;
        windowstack.Push ((int)WINDOW_INDEX.INTRO);

        windowRectFBLogin = Utilities.CenterRectangle (new Rect (250, 200, Screen.width / 2, Screen.height / 2));
        loginButtonRect = Utilities.CenterRectangleInRect (new Rect (windowRectFBLogin.width, 0, 200, 100), windowRectFBLogin);

        // The instance is fetched even when networking is disabled, so the networking reference is
        // set for code that runs without checking isUseNetworking.
        networking = Singleton<NetworkingGO>.Instance.GetNetworkingInstance ();
        if (isUseNetworking == true) {
            networking.useFB = isUseFB;
            networking.useApp42TestApp = isUseApp42TestApp;
            networking.OnAwake ();
        }

        LoadLocalSettings ();
    }



    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a missing key, which never equals
    /// true.ToString(). On a first run both toggles therefore load as off, overriding their field
    /// initialisers.
    /// </summary>
    static void LoadLocalSettings ()
    {
        settingsToggleMusic = PlayerPrefs.GetString ("music") == true.ToString ();
        settingsToggleSE = PlayerPrefs.GetString ("se") == true.ToString ();
    }

    static void SaveLocalSettings ()
    {
        PlayerPrefs.SetString ("music", settingsToggleMusic.ToString ());
        PlayerPrefs.SetString ("se", settingsToggleSE.ToString ());
    }

    void Start () {
    }

    /// <summary>
    /// Subscribes the long-lived networking handlers. The Splash and Hub paths call this just
    /// before networking.OnStart(), so events raised during startup already have listeners.
    /// </summary>
    static void InitializeNetworkingHandlers ()
    {
        networking.OnNetworkingInitialized        += HandleOnNetworkingInitialized;
        networking.OnNetworkingDisconnecting      += HandleOnNetworkingDisconnecting;
        networking.OnNetworkingError              += HandleOnNetworkingError;
        networking.OnNetworkingAskLoginType       += HandleOnAskLogin;
        networking.OnNetworkingAskUsername        += HandleOnAskUsername;
        networking.OnNetworkingApp42FBLinkError   += HandleNetworkingApp42FBLinkError;
    }

    /// <summary>
    /// Unsubscribes itself so it fires only once, marks networking as ready, then asks for the
    /// stored player record of the logged-in user. The answer arrives in HandleOnGetPlayerSplash.
    /// </summary>
    static void HandleOnNetworkingInitialized () {
        networking.OnNetworkingInitialized        -= HandleOnNetworkingInitialized;
        Debug.Log ("in critcamptester HandleOnNetworkingInitialized");

        isNetworkingInitialized = true;
        networking.GetPlayer (networking.user.userName, HandleOnGetPlayerSplash);
    }

    /// <summary>
    /// A not-found exception in data means the user has no player record yet, so one is created
    /// with the value "-1". Any other data is treated as a Storage result, and its first JSON
    /// document is deserialised into myPlayer before the hub is shown.
    /// </summary>
    static void HandleOnGetPlayerSplash (string result, object data)
    {
        Debug.Log ("in critcamptester HandleOnGetPlayerSplash");
        if (data is App42NotFoundException) {
            Debug.Log ("creating new player");
            networking.CreateNewPlayer (networking.user.userName, "-1", HandleOnCreateNewPlayer);
        } else {
            Debug.Log ("found existing player");
            Storage storage = (Storage)data;
            IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList ();
            var jsonDoc = jsonDocList [0].jsonDoc;
            myPlayer = JsonReader.Deserialize<Player> (jsonDoc);
            // Pushed on top of CONNECTING, so popping the hub later reveals the Connecting screen.
            windowstack.Push ((int)WINDOW_INDEX.MAIN_HUB);
        }
    }

    /// <summary>
    /// data is expected to be a SimpleJSON object whose "resp_storage" string is a raw storage
    /// response. It is rebuilt into a Storage, and its first document becomes myPlayer before the
    /// hub opens.
    /// </summary>
    static void HandleOnCreateNewPlayer (string result, object data)
    {
        try {
            Debug.Log ("HandleOnCreateNewPlayer result: " + result);
            SimpleJSON.JObject x = (SimpleJSON.JObject)data;
            string resp_storage = (string)x ["resp_storage"];
            Storage storage = new StorageResponseBuilder ().BuildResponse (resp_storage.ToString ());
            IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList ();
            var jsonDoc = jsonDocList [0].jsonDoc;
            myPlayer = JsonReader.Deserialize<Player> (jsonDoc);
            windowstack.Push ((int)WINDOW_INDEX.MAIN_HUB);
        } catch (App42Exception ex) {
            Debug.Log ("HandleOnCreateNewPlayer App42Exception error: " + ex.Message);
            if (ex.GetAppErrorCode () != 0) {
                Debug.Log ("App42 error, will get player separately instead");
                networking.GetPlayer (networking.user.userName, HandleOnGetPlayerSplash);
            } else {
                Debug.Log ("HandleOnCreateNewPlayer retryable error");
            }
        } catch (SystemException ex) {
            Debug.Log ("HandleOnCreateNewPlayer error: " + ex.Message);
        }
    }

    static void HandleOnNetworkingDisconnecting () {
        Debug.Log ("in HandleOnNetworkingDisconnecting");
    }

    static void HandleOnNetworkingError (int resCode, object data) {
        Debug.Log ("in HandleOnNetworkingError");
    }

    static void HandleNetworkingApp42FBLinkError (int resCode, object data) {
        Debug.Log ("in HandleNetworkingApp42FBLinkError");
    }

    /// <summary>
    /// Only raises the flag. OnGUI then replaces the window stack with the Guest and Facebook
    /// buttons until one is clicked.
    /// </summary>
    static void HandleOnAskLogin () {
        askLogin = true;
    }

    /// <summary>
    /// A "user already exists" code fills the prompt text using the name just submitted, so the
    /// user sees why the prompt came back. Other codes leave the previous text in place.
    /// </summary>
    static void HandleOnAskUsername (int resCode, object data) {
        if (resCode == (int)NET_RESPONSE_CODE.ERROR_APP42_USER_ALREADY_EXISTS) {
            askUsernameText = "User with name " + editUsername + " already exists, please choose another name";
        }
        askUsername = true;
    }

    /// <summary>
    /// GUI.depth 1 sets this script's GUI drawing order relative to other OnGUI scripts. Unity can
    /// call OnGUI several times per frame, once per GUI event, so everything here is redrawn and
    /// re-evaluated on each call.
    /// </summary>
    void OnGUI () {
        GUI.depth = 1;
        if (askLogin == true) {
            // The two buttons are 250 wide and centred 500 apart. With Screen.width 1000, their x
            // positions are (1000-750)/2 = 125 and (1000+250)/2 = 625.
            if (GUI.Button (new Rect ((Screen.width - 500 - 250) / 2, Screen.height / 2, 250, 50), "Play as Guest")) {
                askLogin = false;
                networking.LoginFirstTimeAsGuest ();
            } else if (GUI.Button (new Rect ((Screen.width + 500 - 250) / 2, Screen.height / 2, 250, 50), "Play as FB User")) {
                askLogin = false;
                isWaitingForFBLogin = true;
                networking.LoginFirstTimeUser ();
            }
        } else if (askUsername == true) {
            Rect rect = Utilities.CenterRectangle (new Rect (0, 0, 250, 30));
            GUI.Label (new Rect (rect.x, rect.y - rect.height * 3, rect.width, rect.height * 2), askUsernameText);
            editUsername = GUI.TextField (rect, editUsername);
            // Trims input to the maximum length. For example, "abcdefghij" (10 characters) becomes
            // Remove(8, 2), which gives "abcdefgh".
            if (editUsername.Length > editUsernameMaxChars) {
                editUsername = editUsername.Remove (editUsernameMaxChars, editUsername.Length - editUsernameMaxChars);
            }
            // GUI.Button is evaluated before the emptiness check, so the button is always drawn
            // and only the submit is refused for an empty name.
            if (GUI.Button (new Rect (rect.x, rect.y + 30, rect.width, rect.height), "Submit") && editUsername != string.Empty) {
                askUsername = false;
                networking.LoginUsername (editUsername);
            }
        } else {
            // Flags are cleared before the top window draws, so the bottom bar shows only what the
            // current screen's Draw method enables.
            ClearMenuChangeButtonsItemFlags ();
            int currentWindow = windowstack.Peek ();
            object [] windowDetails = windowData [currentWindow];
            GUI.Window ((int)windowDetails [0], new Rect (0, 0, Screen.width - 50, Screen.height), windowDelegates [currentWindow], (string)windowDetails [1]); // draw the window itself
        }
    }

    void DrawLoginDetails (int windowId) {
    }

    /// <summary>
    /// Pushes SPLASH whenever it is drawn, so INTRO stays at the bottom of the stack and Splash is
    /// shown from the next GUI pass on.
    /// </summary>
    static void DrawIntroDetails (int windowId) {
        GUILayout.Label ("Intro");
        windowstack.Push ((int)WINDOW_INDEX.SPLASH);
    }

    static void DrawConnectingDetails (int windowId) {
        GUILayout.Label ("Connecting");
    }

    /// <summary>
    /// Any left mouse press inside the screen rectangle continues. If networking is enabled but not
    /// yet started, the handlers are hooked up, networking starts and Connecting is shown.
    /// Otherwise the hub opens directly.
    /// </summary>
    static void DrawSplashDetails (int windowId) {
        Rect rect = new Rect (0, 0, Screen.width, Screen.height);
        if (Event.current.type == EventType.MouseDown && Event.current.button == 0 && rect.Contains (Event.current.mousePosition)) {
            if (isUseNetworking == true && isNetworkingInitialized == false) {
                InitializeNetworkingHandlers ();
                networking.OnStart ();
                windowstack.Push ((int)WINDOW_INDEX.CONNECTING);
            } else {
                windowstack.Push ((int)WINDOW_INDEX.MAIN_HUB);
            }
        }
        // The label is sized from the current skin so it can be centred exactly.
        GUIContent content = new GUIContent ("Click/Tap to continue");
        Vector2 size = GUI.skin.label.CalcSize (content);
        GUI.Label (Utilities.CenterRectangle (new Rect (0, 0, size.x, size.y)), "Click/Tap to continue");
    }

    /// <summary>
    /// Shows the hub's navigation row, critter and save controls, currency readout and bottom bar.
    /// The Hub, Settings and Shop bar buttons are enabled.
    /// </summary>
    static void DrawMainHubDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;

        GUILayout.BeginArea (new Rect (5, 50, Screen.width - 10, 30));
            GUILayout.BeginHorizontal ();
                if (GUILayout.Button ("Camp", GUILayout.Width (100))) {
                    windowstack.Push ((int)WINDOW_INDEX.CAMP);
                }
                if (GUILayout.Button ("Quest", GUILayout.Width (100))) {
                    windowstack.Push ((int)WINDOW_INDEX.QUEST);
                }
                if (GUILayout.Button ("Arena", GUILayout.Width (100))) {
                    windowstack.Push ((int)WINDOW_INDEX.ARENA);
                }
                if (GUILayout.Button ("Betting", GUILayout.Width (100))) {
                    windowstack.Push ((int)WINDOW_INDEX.BETTING);
                }
            GUILayout.EndHorizontal ();
        GUILayout.EndArea ();

        GUILayout.BeginArea (new Rect (55, 200, Screen.width - 50, 70));
            GUILayout.BeginHorizontal ();
                // Array.Resize takes its array by ref, so the critter list is grown through a
                // local and assigned back before the new last slot is filled. For example, 2
                // critters become 3 with a new Critter at index 2. myPlayer.critters must be
                // non-null.
                if (GUILayout.Button ("Add Critter", GUILayout.Width (100))) {
                    Debug.Log ("creating new critter for player");
                    Critter [] critterList = myPlayer.critters;
                    Array.Resize (ref critterList, myPlayer.critters.Length + 1);
                    myPlayer.critters = critterList;
                    myPlayer.critters [myPlayer.critters.Length - 1] = new Critter ();
                }
                GUILayout.Label ("Critter count: " + myPlayer.critters.Length);
            GUILayout.EndHorizontal ();
            GUILayout.BeginHorizontal ();
                // The Save button is greyed out without networking. GUI.enabled is restored
                // afterwards, so controls drawn later are unaffected.
                if (!isUseNetworking) {
                    GUI.enabled = false;
                }
                if (GUILayout.Button ("Save Player", GUILayout.Width (100))) {
                    // CONNECTING is pushed before the request. The handler pops it when
                    // UpdatePlayer reports back, whatever the result, which returns the user to
                    // the hub.
                    windowstack.Push ((int)WINDOW_INDEX.CONNECTING);
                    NetworkingStorageCallback.ResultHandler handler = (string result, object data) => {
                        windowstack.Pop ();
                    };
                    networking.UpdatePlayer (myPlayer, handler);
                }
                if (!isUseNetworking) {
                    GUI.enabled = true;
                }
            GUILayout.EndHorizontal ();
        GUILayout.EndArea ();

        APCoinsGems ();
        MenuChangeButtons ();
    }

    /// <summary>
    /// Three buttons stacked 35 pixels apart from a centred 300x30 rectangle, plus Back. Only the
    /// Hub bar button is enabled here.
    /// </summary>
    static void DrawAboutDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        Rect buttonRect1 = Utilities.CenterRectangle (new Rect (0, 0, 300, 30));
        Rect buttonRect1b = new Rect (buttonRect1.x, buttonRect1.y, buttonRect1.width, buttonRect1.height);
        Rect buttonRect2 = new Rect (buttonRect1.x, buttonRect1.y + 35, buttonRect1.width, buttonRect1.height);
        Rect buttonRect3 = new Rect (buttonRect1.x, buttonRect1.y + 35 * 2, buttonRect1.width, buttonRect1.height);
        if (GUI.Button (buttonRect1b, "Credits")) {
            windowstack.Push ((int)WINDOW_INDEX.CREDITS);
        }
        if (GUI.Button (buttonRect2, "Terms of Service")) {
            windowstack.Push ((int)WINDOW_INDEX.TERMS_OF_SERVICE);
        }
        if (GUI.Button (buttonRect3, "Privacy Policy")) {
            windowstack.Push ((int)WINDOW_INDEX.PRIVACY_POLICY);
        }

        ButtonBack ();
        MenuChangeButtons ();
    }

    static void DrawCreditsDetails (int windowId) {
        GUILayout.Label ("Credits Details");
        ButtonBack ();
    }

    static void DrawTOSDetails (int windowId) {
        GUILayout.Label ("Terms of Service Details");
        ButtonBack ();
    }

    static void DrawPPDetails (int windowId) {
        GUILayout.Label ("Privacy Policy Details");
        ButtonBack ();
    }

    /// <summary>
    /// Setting the flag here and then calling ButtonBack later in the same pass means the toggles
    /// are written to PlayerPrefs on every pass that draws this screen.
    /// </summary>
    static void DrawSettingsDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;

        if (saveLocalSettingsOnExit == false) {
            saveLocalSettingsOnExit = true;
        }

        // All positions are offsets from a centred 200x30 rectangle. The music and sound toggles
        // sit 70 and 35 above it, the Facebook row is shifted 100 left and right, About and Help
        // are 35 below, and Data Transfer is 70 below.
        Rect buttonRect1 = Utilities.CenterRectangle (new Rect (0, 0, 200, 30));
        Rect buttonRect2 = new Rect (buttonRect1.x, buttonRect1.y - 70, buttonRect1.width, buttonRect1.height);
        Rect buttonRect3 = new Rect (buttonRect1.x, buttonRect1.y - 35, buttonRect1.width, buttonRect1.height);
        Rect buttonRect4 = new Rect (buttonRect1.x      + 100, buttonRect1.y, buttonRect1.width, buttonRect1.height);
        Rect buttonRect4b = new Rect (buttonRect1.x     - 100, buttonRect1.y, buttonRect1.width, buttonRect1.height);
        Rect buttonRect4c = new Rect (buttonRect1.x     - 100, buttonRect1.y + 35, buttonRect1.width, buttonRect1.height);
        Rect buttonRect7 = new Rect (buttonRect1.x      + 100, buttonRect1.y + 35, buttonRect1.width, buttonRect1.height);
        Rect buttonRect5 = new Rect (buttonRect1.x, buttonRect1.y + 70, buttonRect1.width, buttonRect1.height);

        settingsToggleMusic = GUI.Toggle (buttonRect2, settingsToggleMusic, "Music");
        settingsToggleSE = GUI.Toggle (buttonRect3, settingsToggleSE, "Sound Effects");

        GUI.Label (buttonRect4b, "Facebook");
        if (isUseFB && isUseNetworking) {
        } else {
            // Without both Facebook and networking, a greyed-out button stands in the Facebook
            // row. GUI.enabled is switched back on so the remaining buttons stay clickable.
            GUI.enabled = false;
            GUI.Button (buttonRect4, "FB/Networking Disabled");
            GUI.enabled = true;
        }
        
        if (GUI.Button (buttonRect4c, "About")) {
            windowstack.Push ((int)WINDOW_INDEX.ABOUT);
        }
        if (GUI.Button (buttonRect7, "Help and Support")) {
            windowstack.Push ((int)WINDOW_INDEX.HELP_SUPPORT);
        }
        if (GUI.Button (buttonRect5, "Data Transfer")) {
            windowstack.Push ((int)WINDOW_INDEX.DATA_TRANSFER);
        }

        ButtonBack ();
        MenuChangeButtons ();
    }

    /// <summary>
    /// One-shot: it removes itself from the Facebook login event, then links the account. OnLinkFB
    /// is subscribed before the link call, so the linked event is caught even if it is raised
    /// during that call.
    /// </summary>
    static void OnFBLoginLate () {
        networking.netFacebookInstance.OnFBLoggedIn -= OnFBLoginLate;

        networking.OnNetworkingApp42FBLinked += OnLinkFB;
        networking.LinkUserToFacebookAccount ();
    }

    /// <summary>
    /// Removes itself so a later link does not pop again, then pops the top window.
    /// </summary>
    static void OnLinkFB () {
        networking.OnNetworkingApp42FBLinked      -= OnLinkFB;
        Debug.Log ("finished FB linking");
        windowstack.Pop ();
    }

    /// <summary>
    /// Lets the user say whether this device is the source or the target of a transfer, leading to
    /// the Old or New screen.
    /// </summary>
    static void DrawDataTransferDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.Label ("Please select what type of device this is:");
        Rect buttonRect1 = Utilities.CenterRectangle (new Rect (0, 0, 200, 30));
        Rect buttonRect1b = new Rect (buttonRect1.x - 100, buttonRect1.y, buttonRect1.width, buttonRect1.height);
        Rect buttonRect2 = new Rect (buttonRect1.x + 100, buttonRect1.y, buttonRect1.width, buttonRect1.height);
        if (GUI.Button (buttonRect1b, "This is OLD device")) {
            windowstack.Push ((int)WINDOW_INDEX.DATA_TRANSFER_OLD);
        }
        if (GUI.Button (buttonRect2, "This is NEW device")) {
            windowstack.Push ((int)WINDOW_INDEX.DATA_TRANSFER_NEW);
        }

        MenuChangeButtons ();
    }

    /// <summary>
    /// Shows the values stored under the PlayerPrefs keys "userNeym" and "sessId" in text fields.
    /// Their return values are discarded, so edits are not kept.
    /// </summary>
    static void DrawDataTransferOldDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.BeginVertical ();
            GUILayout.Label ("Please open the app in the NEW device, then select Settings->Data Transfer->This is NEW device, then enter the following: \n");
            GUILayout.Label ("username: ");
            GUILayout.TextField (PlayerPrefs.GetString ("userNeym"), GUILayout.Width (Screen.width / 2));
            GUILayout.Label ("transfer code: ");
            GUILayout.TextField (PlayerPrefs.GetString ("sessId"), GUILayout.Width (Screen.width / 2));
            GUILayout.Label ("Once the transfer is complete on the new device, you will not be able to play with the same account on this device anymore\n");
            GUILayout.Label ("Keep the transfer code secret, do not let others see it or else they can steal your account");
            GUILayout.Label ("You can close the app here once data transfer is successful on the NEW device.");
        GUILayout.EndVertical ();
        MenuChangeButtons ();
    }

    /// <summary>
    /// Collects the username and code entered from the other device. Start Transfer stays greyed
    /// out until both fields are non-empty.
    /// </summary>
    static void DrawDataTransferNewDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.BeginVertical ();
            GUILayout.Label ("Please fill up the following details using the data from the OLD device: ");
            GUILayout.Label ("username: ");
            editTransferUsername = GUILayout.TextField (editTransferUsername, GUILayout.Width (Screen.width / 2));
            GUILayout.Label ("transfer code: ");
            editTransferCode = GUILayout.TextField (editTransferCode, GUILayout.Width (Screen.width / 2));
            GUILayout.Label ("Press \"Start Transfer\" to begin the transfer. Do not close the app to prevent data loss");
        GUILayout.EndVertical ();

        Rect buttonRect1 = Utilities.CenterRectangle (new Rect (0, 0, 200, 30));
        if (editTransferUsername == string.Empty || editTransferCode == string.Empty) {
            GUI.enabled = false;
        }
        if (GUI.Button (buttonRect1, "Start Transfer")) {
            // Both result handlers are subscribed before the transfer starts, and each removes
            // both when it runs, so only one of them acts per attempt.
            networking.OnNetworkingDataTransferFinished += HandleOnNetworkingDataTransferFinished;
            networking.OnNetworkingDataTransferError += HandleOnNetworkingDataTransferError;
            networking.TransferDataToThisDevice (editTransferUsername, editTransferCode);
            windowstack.Push ((int)WINDOW_INDEX.CONNECTING);
        }
        // The fields were drawn above and the button cannot change them, so this repeats the
        // earlier test and switches GUI.enabled back on only when it was switched off.
        if (editTransferUsername == string.Empty || editTransferCode == string.Empty) {
            GUI.enabled = true;
        }
        MenuChangeButtons ();
    }

    /// <summary>
    /// Pushes the success screen on top of CONNECTING. That screen has no buttons, so the user
    /// stays there until restart.
    /// </summary>
    static void HandleOnNetworkingDataTransferFinished () {
        networking.OnNetworkingDataTransferFinished -= HandleOnNetworkingDataTransferFinished;
        networking.OnNetworkingDataTransferError -= HandleOnNetworkingDataTransferError;
        windowstack.Push ((int)WINDOW_INDEX.DATA_TRANSFER_SUCCESS);
    }

    /// <summary>
    /// Pops CONNECTING so the user lands back on the New-device form, with the entered values still
    /// in place, to try again.
    /// </summary>
    static void HandleOnNetworkingDataTransferError (int errorCode, object data) {
        networking.OnNetworkingDataTransferFinished -= HandleOnNetworkingDataTransferFinished;
        networking.OnNetworkingDataTransferError -= HandleOnNetworkingDataTransferError;
        Debug.Log ("Error: can't transfer data: " + errorCode);
        windowstack.Pop ();
    }

    static void DrawDataTransferSuccessDetails (int windowId) {
        GUILayout.Label ("Data transfer success! Please restart the game to complete the transfer :)");
    }

    static void DrawShopDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.Label ("To be implemented");
        MenuChangeButtons ();
    }

    static void DrawCampDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;

        MenuChangeButtons ();
    }

    static void DrawQuestDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.Label ("To be implemented");
        MenuChangeButtons ();
    }

    static void DrawArenaDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.Label ("To be implemented");
        MenuChangeButtons ();
    }

    static void DrawBettingDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP] = true;
        GUILayout.Label ("To be implemented");
        MenuChangeButtons ();
    }

    static void DrawHelpSupportDetails (int windowId) {
        menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB] = true;
        menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS] = true;
        GUILayout.Label ("To be implemented");
        MenuChangeButtons ();
    }



    /// <summary>
    /// Draws Back at the top right, where a click pops the stack. It also flushes pending settings
    /// to PlayerPrefs, so settings are saved whenever a screen that calls this is drawn.
    /// </summary>
    static void ButtonBack () {
        if (GUI.Button (new Rect (Screen.width - 130, 30, 100, 30), "Back")) {
            windowstack.Pop ();
        }
        if (saveLocalSettingsOnExit == true) {
            saveLocalSettingsOnExit = false;
            SaveLocalSettings ();
        }
    }

    /// <summary>
    /// Right-aligns the label 10 pixels from the right edge using its measured width. With
    /// Screen.width 800 and a 150-wide label, x is 640.
    /// </summary>
    static void APCoinsGems () {
        string text = "AP: " + myPlayer.actionPoints.ToString () + " Coins: " + myPlayer.coins.ToString () + " Gems: " + myPlayer.gems.ToString ();
        GUIContent content = new GUIContent (text);
        Vector2 size = GUI.skin.label.CalcSize (content);
        GUI.Label (new Rect (Screen.width - size.x - 10, Screen.height - 30 - 5, size.x, size.y), text);
    }

    /// <summary>
    /// Draws the bottom bar with only the buttons flagged by the current screen. The Hub button
    /// repeats the Splash logic, starting networking and showing Connecting first if it is not yet
    /// initialised. Pending settings are saved at the end.
    /// </summary>
    static void MenuChangeButtons () {
        GUILayout.BeginArea (new Rect (5, Screen.height - 30 - 5, Screen.width / 2, 30 + 5));
            GUILayout.BeginHorizontal ();
                if (menuChangeButtonsItem [(int)WINDOW_INDEX.MAIN_HUB]) {
                    if (GUILayout.Button ("Hub", GUILayout.Width (100))) {
                        if (isUseNetworking == true && isNetworkingInitialized == false) {
                            InitializeNetworkingHandlers ();
                            networking.OnStart ();
                            windowstack.Push ((int)WINDOW_INDEX.CONNECTING);
                        } else {
                            windowstack.Push ((int)WINDOW_INDEX.MAIN_HUB);
                        }
                    }
                }
                if (menuChangeButtonsItem [(int)WINDOW_INDEX.SHOP]) {
                    if (GUILayout.Button ("Shop", GUILayout.Width (100))) {
                        windowstack.Push ((int)WINDOW_INDEX.SHOP);
                    }
                }
                if (menuChangeButtonsItem [(int)WINDOW_INDEX.SETTINGS]) {
                    if (GUILayout.Button ("Settings", GUILayout.Width (100))) {
                        windowstack.Push ((int)WINDOW_INDEX.SETTINGS);
                    }
                }
            GUILayout.EndHorizontal ();
        GUILayout.EndArea ();

        if (saveLocalSettingsOnExit == true) {
            saveLocalSettingsOnExit = false;
            SaveLocalSettings ();
        }
    }

    /// <summary>
    /// Resets every per-screen button flag. Called by OnGUI before the current window's Draw method
    /// sets its own.
    /// </summary>
    static void ClearMenuChangeButtonsItemFlags () {
        for (int i=0; i<menuChangeButtonsItem.Length; i++) {
            menuChangeButtonsItem [i] = false;
        }
    }

    /// <summary>
    /// Persists the current toggles when the object is destroyed, covering exits that never passed
    /// through Back or the bar buttons.
    /// </summary>
    void OnDestroy () {
        SaveLocalSettings ();
    }

    void KillApp () {
        Application.Quit ();
    }
}
