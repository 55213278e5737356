/*
 * Debug panel built on Unity's immediate-mode GUI that lets a tester call App42 user, storage and
 * social operations through the networking controller and read each reply as text. Awake
 * subscribes to the controller's login-type, username, initialized and disconnect events. The
 * initialized event hands over the three service objects, creates callback objects for them and
 * unlocks the panel. OnGUI draws any login prompt first, then a mode bar, a result box and every
 * modal window whose flag is set. Each window's Submit attaches a finish handler to the matching
 * callback, sends the request and sets isWaitingForResults, and the finish handler writes the
 * reply into netResult and clears that flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.social;




/// <summary>
/// Reached through Singleton&lt;NetworkingTester&gt;. Immediate-mode GUI keeps no state of its own,
/// so every open window, typed value and pending request lives in these fields between OnGUI
/// passes.
/// </summary>
public class NetworkingTester : Singleton<NetworkingTester> {

	//NETWORKING CONTROLLER
	zalsario.Networking netControllerInstance;
	
	//NETWORKING SERVICE 
	NetworkingUser netUserService;
	/// <summary>
	/// Passed with each user request. A finish handler is attached to its OnNetworkingUserFinished
	/// event for each request and detached by the handler when the reply arrives. It and the
	/// service fields stay null until HandleOnLoggedIn, which is why the tester controls wait for
	/// isLoggedIn.
	/// </summary>
	NetworkingUserCallback netUserCallBack;
	
	//NETWORKING STORAGE SERVICE
	NetworkingStorage netStorageService;
	/// <summary>
	/// Same role as the user callback, for storage replies through OnNetworkingStorageFinished.
	/// </summary>
	NetworkingStorageCallback netStorageCallBack;
	
	//NETWORKING SOCIAL SERVICE
	NetworkingSocial netSocialService;
	/// <summary>
	/// Same role again, for social replies through OnNetworkingSocialFinished.
	/// </summary>
	NetworkingSocialCallback netSocialCallBack;


	/// <summary>
	/// Applied as GUI.depth each pass. SortGuiDepth resets it to 0 and sets the other two testers
	/// to 1 and 2. Unity draws lower depths on top, so the panel whose button was pressed last
	/// comes to the front.
	/// </summary>
	public static int guiDepth = 0;


	//UI 
	Vector2 scrollPos;
	
	//Paging
	int pagingOffSet = 0;
	//flags
	bool isLoggedIn = false;
	/// <summary>
	/// Set by the user finish handlers when the reply data is a SystemException. While it is true,
	/// OnGUI shows a centered RETRY button that clears the flag and calls Retry on the user
	/// service. isLoggedIn, just above, gates all tester controls and is set only in
	/// HandleOnLoggedIn.
	/// </summary>
	bool isRetryingUserService = false;
	/// <summary>
	/// Selects which button set the main test window shows. HIDE also suppresses the result box and
	/// every modal window, even one whose flag is still set, and the flags keep their values until
	/// the panel is shown again.
	/// </summary>
	private enum TESTMODE{
		USER,
		STORAGE,
		SOCIAL,
		HIDE
	}
	/// <summary>
	/// GUILayout.Window returns this rect each pass and it is stored back, so dragging the window
	/// moves it for good.
	/// </summary>
	Rect windowRectTestBtnsWindow = Utilities.CenterRectangleX (new Rect (10, 150, Screen.width - 10, 300));
	/// <summary>
	/// Window ids must differ across every window drawn in OnGUI, because Unity tells windows apart
	/// by id. The shared window functions also pick their branch by comparing the id they receive
	/// with these fields. User windows use 0 to 20, storage windows 100 to 116, the social window
	/// 201 and this main window 1000.
	/// </summary>
	int testBtnsWindowId = 1000;
	/// <summary>
	/// Starts hidden, so after login only the info labels and the mode bar show until a mode button
	/// is pressed.
	/// </summary>
	TESTMODE testMode = TESTMODE.HIDE;
	
	
	/// <summary>
	/// Page size shared with pagingOffSet by the three paging windows, so a value typed in one is
	/// already filled in the others. Text that does not parse as an integer resets it to 1 and the
	/// offset to 0.
	/// </summary>
	int pagingMax = 1;
	/// <summary>
	/// Default inputs for the user windows. The fields are shared, so a name typed in Create User
	/// is already in Get User, Delete User, Lock User and the rest.
	/// </summary>
	string editUserName = "username";
	string editPassword = "password";
	/// <summary>
	/// After a password change is sent, the Change UserPassword branch copies this into
	/// editPassword, so the next change or authentication starts from the new password.
	/// </summary>
	string editNewPassword = "newpassword";

	string editEmail = "email@email.com";
	string  editCountry="Country";
	string  editCity="City";
	string  editFirstName="Firstname";
	string  editLastName="LastName";
	string  editHomeLandLine="Home Landline";
	string  editMobile="Mobile";
	string  editOfficeLandline="Office Landline";
	/// <summary>
	/// Starts as UserGender.MALE. The profile Submit refuses any value other than UserGender.MALE
	/// or UserGender.FEMALE.
	/// </summary>
	string  editSex=UserGender.MALE;
	string  editState="State";
	/// <summary>
	/// Parsed with Convert.ToDateTime, which follows the current culture. This default reads as
	/// January 2 under a month-first culture and as February 1 under a day-first one.
	/// </summary>
	string  editBday="01/02/2014";
	/// <summary>
	/// Comma-separated role list, split with String.Split(','). The default gives four roles, and
	/// spaces around commas stay in the role names.
	/// </summary>
	string  editRoles = "Admin,Manager,Programmer,Tester";

	//create user modal window
	Rect windowRectCreateUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	/// <summary>
	/// Each modal window has a rect, a visibility flag and an id. Its button in the test window
	/// toggles the flag, Submit or Cancel clears it, and OnGUI draws the window only while it is
	/// set.
	/// </summary>
	bool isCreatingUser = false;
	int createUserWindowId = 0;
	
	//get user modal window
	Rect windowRectGetUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingUser = false;
	int getUserWindowId = 1;
	
	//get all users modal window
	Rect windowRectGetAllUsers = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	/// <summary>
	/// Some windows need no input, this one among them. The window function sends their request on
	/// its first run and clears the flag at once, so opening such a window is enough to send it.
	/// </summary>
	bool isGettingAllUsers = false;
	int getAllUsersWindowId = 2;
	
	//update user email modal window
	Rect windowRectUpdateEmail = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isUpdatingEmail = false;
	int updateEmailWindowId = 3;
	
	//delete user modal window
	Rect windowRectDeleteUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isDeletingUser = false;
	int deleteUserWindowId = 4;
	
	//authenticate user modal window
	Rect windowRectAuthenticateUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isAuthenticatingUser = false;
	int authenticateUserWindowId = 5;
	
	//change password user Rectangle
	Rect windowRectChangePassword = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isChangingPassword = false;
	int changePasswordWindowId = 6;
	
	//lock user rectangle
	Rect windowRectLockUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isLockingUser = false;
	int lockUserWindowId = 7;
	
	//unlock user rectangle
	Rect windowRectUnLockUser = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isUnLockingUser = false;
	int unLockUserWindowId = 8;
	
	//get locked users rectangle
	Rect windowRectGetLockedUsers = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingLockedUsers = false;
	int getLockedUsersWindowId = 9;
	
	//get users by paging
	Rect windowRectGetUsersPaging = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingUsersPaging = false;
	int getUsersPagingWindowId = 10;
	
	//get users count
	Rect windowRectGetUserCount = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingUserCount = false;
	int getUserCountWindowId = 11;
	
	//contact reset user password 
	Rect windowRectContactResetUserPass = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isContactResettingUserPass = false;
	int contactResetUserPassWindowId = 13;
	
	//logout user
	Rect windowRectLogOut = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	/// <summary>
	/// Opening the Log out window calls Disconnect at once. Its waiting flag is cleared by
	/// HandleOnNetworkingDisconnected rather than by a finish handler.
	/// </summary>
	bool isLoggingOut = false;
	int logOutWindowId = 14;
	
	//get locked users count
	Rect windowRectGetLockedUsersCount = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingLockedUsersCount = false;
	int getLockedUsersCountWindowId = 15;
	
	//get user by email
	Rect windowRectGetUserByEmail = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingUserByEmail = false;
	int getUserByEmailWindowId = 16;
	
	//get locked users by paging
	Rect windowRectGetLockedUsersPaging = Utilities.CenterRectangle (new Rect (250, 200, 320, 200));
	bool isGettingLockedUsersPaging = false;
	int getLockedUsersPagingWindowId = 17;
	
	//create or update user
	Rect windowRectCreateUpdateProfile = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	/// <summary>
	/// OnGUI clears this and reports "no user authenticated yet" when the controller has no user,
	/// because the profile is built from that user.
	/// </summary>
	bool isCreatingUpdatingProfile = false;
	int createUpdateProfileWindowId = 18;
	
	//create user with roles
	Rect windowRectCreateUserWRole = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isCreatingUserWRole = false;
	int createUserWRoleWindowId = 19;
	
	//Assign roles
	Rect windowRectAssignRoles = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isAssigningRoles = false;
	int assignRolesWindowId = 20;
	
	
	
	/// <summary>
	/// Defaults for the storage windows. Collection name, document id, key and value are shared by
	/// every storage window that shows them.
	/// </summary>
	string editCollectionName = "testAppInfo";
	/// <summary>
	/// JSON text sent unchanged by Insert JsonDoc and by InsertJsonWithGeoTag.
	/// </summary>
	string editJsonDoc = "{\"AppName\":\"devApp\",\"AppId\":\"123hg4bdb\"}";
	/// <summary>
	/// Replacement document text used by both update windows and by SaveOrUpdateDocument.
	/// </summary>
	string editNewJsonDoc = "{'AppName':'RealeaseApp'}";
	string editDocId = "52fca42be4b00365e02c1545";
	string editKey = "AppId";
	string editVal = "123hg4bdb";
	/// <summary>
	/// Shared by InsertJsonWithGeoTag and FindDocumentsByLocation. Text that does not parse as a
	/// float resets latitude to 1 and longitude to 0. Both values are widened to double only when
	/// the GeoTag is built.
	/// </summary>
	float editLatitude = -73.99171f;
	float editLongitude = -40.73887f;
	/// <summary>
	/// The single key placed into the select-key set for FindAllDocumentsSelectKeys.
	/// </summary>
	string editSearchKey1 = "AppId";
	/// <summary>
	/// Three key and value pairs that FindDocumentsByQuery combines as (Q1 OR Q2) AND Q3, each
	/// compared with LIKE.
	/// </summary>
	string editQ1Key = "AppName"; 
	string editQ1Val = "de"; 
	string editQ2Key = "AppId"; 
	string editQ2Val = "123hg4bdb";
	string editQ3Key = "qw"; 
	string editQ3Val = "ewq";
	
	//insert json doc
	Rect windowRectInsertJSONDoc = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isInsertingJSONDoc = false;
	int insertJSONDocWindowId = 100;
	
	//find all documents 
	Rect windowRectFindAllDocs = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingAllDocs= false;
	int findAllDocsWindowId = 101;
	
	//find all collections
	Rect windowRectFindAllCollections = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingAllCollections= false;
	int findAllCollectionsWindowId = 102;
	
	//find doc by id
	Rect windowRectFindDocById = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingDocById = false;
	int findDocByIdWindowId = 103;
	
	//find docs by key value
	Rect windowRectFindDocByKeyVal = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingDocByKeyVal = false;
	int findDocByKeyValWindowId = 104;
	
	//update doc by key value
	Rect windowRectUpdateDocByKeyVal = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isUpdatingDocByKeyVal= false;
	int updateDocByKeyValWindowId = 105;
	
	//update doc by doc id
	Rect windowRectUpdateDocById = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isUpdatingDocById =false;
	int updateDocByIdWindowId = 106;
	
	//delete doc by doc id
	Rect windowRectDeleteDocById = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isDeletingDocById = false;
	int deleteDocByIdWindowId = 107;
	
	//delete docs by key value
	Rect windowRectDeleteDocByKeyVal = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isDeletingDocByKeyVal= false;
	int deleteDocByKeyValWindowId = 108;
	
	//ddelete all docs
	Rect windowRectDeleteAllDocs = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isDeletingAllDocs= false;
	int deleteAllDocsWindowId = 109;
	
	//find all docs count
	Rect windowRectFindAllDocsCount = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingAllDocsCount = false;
	int findAllDocsCountWindowId = 110;
	
	//find all docs paging
	Rect windowRectFindAllDocsPaging = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingAllDocsPaging = false;
	int findAllDocsPagingWindowId = 111;
	
	//insert doc w/ geo tag
	Rect windowRectInsertDocGeoTag = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isInsertingDocGeoTag = false;
	int insertDocGeoTagWindowId = 112;
	
	//find all docs by location
	Rect windowRectFindDocsByLoc = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingDocsByLoc =false;
	int findDocsByLocWindowId = 113;
	
	//find all docs by key
	Rect windowRectFindDocsSelKeys = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isFindingDocsSelKeys = false;
	int findDocsSelKeysWindowId = 114;
	
	//find all docs by query
	Rect windowRectFindDocsByQuery = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	
	bool isFindingDocsByQuery = false;
	int findDocsbyQueryWindowId = 115;
	
	//save or update document
	Rect windowRectSaveUpdateDoc = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isSavingUpdatingDoc = false;
	int saveUpdateDocWindowId = 116;
	
	
	
	/// <summary>
	/// Facebook name and access token for LinkUserFacebookAccount start empty and have to be typed
	/// in.
	/// </summary>
	string editFBUserName = string.Empty;
	string editFBAccessToken = string.Empty;
	string editFBAppId = string.Empty;
	
	//link user to fb account rectangle
	Rect windowRectLinkUserFBAccount = Utilities.CenterRectangle (new Rect (250, 200, 320, 350));
	bool isLinkingUserFBAcct = false;
	int linkUserFBAcctWindowId = 201;

	/// <summary>
	/// Text shown in the result box. The finish handlers, the disconnect handler and the profile
	/// validation all write here, and each write replaces the previous text.
	/// </summary>
	string netResult = string.Empty;
	/// <summary>
	/// True from a Submit until a finish handler or the disconnect handler clears it. While it is
	/// true, the buttons in the test window ignore clicks, so no new window can be opened. Windows
	/// that are already open can still submit.
	/// </summary>
	bool isWaitingForResults = false;
	
	/// <summary>
	/// Set by the controller's login-type event. While it is true, OnGUI draws only the guest and
	/// Facebook buttons and returns.
	/// </summary>
	bool askLogin = false;
	/// <summary>
	/// Set by the controller's username event and cleared by a non-empty Submit. The prompt text
	/// can be changed by HandleOnAskUsername before it is shown.
	/// </summary>
	bool askUsername = false;
	string askUsernameText = "Please enter your username";
	string editUsername = string.Empty;
	/// <summary>
	/// Typed names longer than this are cut back to this many characters in the same GUI pass.
	/// </summary>
	int editUsernameMaxChars = 8;
	
	/// <summary>
	/// Copied into the controller once in Awake, so later changes do not reach it. Set both values
	/// in the inspector before the scene starts.
	/// </summary>
	public bool useFB = false;
	public bool useApp42TestApp = false;

	/// <summary>
	/// Protected, so other code cannot create the tester with new. Other code reaches it through
	/// Singleton&lt;NetworkingTester&gt;.Instance.
	/// </summary>
	protected NetworkingTester() {
	}
		
	/// <summary>
	/// Turns off NetworkingGO's autoStart, takes its controller, copies the two flags and
	/// subscribes the four handlers before calling OnAwake. Because of this order, any event raised
	/// during OnAwake already reaches these handlers and sees the flags.
	/// </summary>
	void Awake() {
		Singleton<NetworkingGO>.Instance.autoStart = false;
		netControllerInstance = Singleton<NetworkingGO>.Instance.GetNetworkingInstance();
		netControllerInstance.OnNetworkingInitialized += HandleOnLoggedIn;
		netControllerInstance.OnNetworkingAskLoginType += HandleOnAskLogin;
		netControllerInstance.OnNetworkingAskUsername += HandleOnAskUsername;
		netControllerInstance.OnNetworkingDisconnected += HandleOnNetworkingDisconnected;
		netControllerInstance.useFB = useFB;
		netControllerInstance.useApp42TestApp = useApp42TestApp;
		netControllerInstance.OnAwake();
	}
	
	/// <summary>
	/// Runs after the Log out window calls Disconnect. Clearing the controller's user blanks the
	/// session and name labels and closes the way to the profile window. Clearing the waiting flag
	/// re-enables the test buttons.
	/// </summary>
	void HandleOnNetworkingDisconnected ()
	{
		netControllerInstance.user = null;
		netResult = "User logged out of App42 and Facebook";
		isWaitingForResults = false;
	}

	/// <summary>
	/// Shows the username prompt. When the code is ERROR_APP42_USER_ALREADY_EXISTS, the prompt text
	/// names the rejected editUsername, and nothing resets that text for later prompts.
	/// </summary>
	void HandleOnAskUsername (int resCode, object data)
	{
		if(resCode == (int)zalsario.NET_RESPONSE_CODE.ERROR_APP42_USER_ALREADY_EXISTS) {
			askUsernameText = "User with name " + editUsername + " already exists, please choose another name";
		}
		askUsername = true;
	}

	/// <summary>
	/// Raised when the controller needs the login type. OnGUI then shows only the two login buttons
	/// until one is clicked.
	/// </summary>
	void HandleOnAskLogin ()
	{
		askLogin = true;
	}
	/// <summary>
	/// Forwards to the controller's OnStart. Unity calls it after the Awake calls, so the event
	/// wiring done in Awake is already in place.
	/// </summary>
	void Start() {
		netControllerInstance.OnStart();
	}
	/// <summary>
	/// Runs on the controller's initialized event. It copies the three service objects, creates
	/// fresh callback objects for them and sets isLoggedIn, which OnGUI checks before drawing any
	/// tester controls. Each run creates new callback objects, so handlers attached to earlier ones
	/// no longer receive replies.
	/// </summary>
	void HandleOnLoggedIn ()
	{
		//SERVICES 
		netUserService = netControllerInstance.netUserService;
		netUserCallBack = new NetworkingUserCallback ();

		netStorageService = netControllerInstance.netStorageService;
		netStorageCallBack = new NetworkingStorageCallback ();


		netSocialService = netControllerInstance.netSocialService;
		netSocialCallBack = new NetworkingSocialCallback ();

		// Goes to onFBLogin only when the controller's useFB is set. Otherwise it logs that some
		// social functions may not work.
		if(netControllerInstance.useFB) {
			onFBLogin();
		}
		else {
			Debug.Log ("FB is not used, some Social functions might not work correctly");
		}
		isLoggedIn = true;
	}
	
	/// <summary>
	/// Unity calls this once per GUI event, several times a frame, so every window and field is
	/// rebuilt from the fields on each call. The login-type prompt takes over the whole pass. The
	/// username prompt is drawn and then falls through, and nothing below it is drawn until
	/// isLoggedIn is set.
	/// </summary>
	void OnGUI() {
		if(askLogin) {
			SortGuiDepth();
			// The two 250-wide buttons have centers 500 pixels apart, one on each side of the
			// screen center. At a width of 1280 the left one starts at x 265 and the right one at
			// x 765, so their centers sit at 390 and 890 around 640.
			if (GUI.Button(new Rect((Screen.width-500-250)/2, Screen.height/2, 250, 50), "Play as Guest")){
				Debug.Log ("Logging in as guest");
				// The flag is cleared before the controller call and the pass returns at once, so
				// the prompt is not drawn or clicked again while the guest login starts.
				askLogin = false;
				SortGuiDepth();
				netControllerInstance.LoginFirstTimeAsGuest();
				return;
			}
			if(GUI.Button(new Rect((Screen.width+500-250)/2, Screen.height/2, 250, 50), "Play as FB User")){
				Debug.Log ("Logging in as fb user");
				askLogin = false;
				SortGuiDepth();
				netControllerInstance.LoginFirstTimeUser();
				return;
			}
			// Returns even when no button was clicked, so no other GUI appears while the login
			// type is asked for.
			return;
		}
		if(askUsername) {
			// The prompt label sits three field heights above the centered 250 by 30 text field,
			// and Submit sits directly below the field.
			Rect centerRect = Utilities.CenterRectangle(new Rect(0, 0, 250, 30));
			GUI.Label(new Rect(centerRect.x, centerRect.y - (centerRect.height * 3), centerRect.width, centerRect.height * 2), askUsernameText);
			editUsername = GUI.TextField(centerRect, editUsername);
			// Remove(8, Length - 8) keeps the first eight characters, so a ten-character entry
			// loses its last two.
			if(editUsername.Length > editUsernameMaxChars) {
				editUsername = editUsername.Remove (editUsernameMaxChars, editUsername.Length - editUsernameMaxChars);
			}
			// An empty name is ignored even when Submit is clicked, and the prompt stays up.
			if(GUI.Button(new Rect(centerRect.x, centerRect.y + 30, centerRect.width, centerRect.height), "Submit") && editUsername != string.Empty) {
				askUsername = false;
				netControllerInstance.LoginUsername(editUsername);
			}
		}
		// Everything below uses the service and callback fields set in HandleOnLoggedIn, so it
		// waits for that event.
		if(!isLoggedIn) return;


		//test information
		GUI.depth = guiDepth;
		// An empty box fills the top-right corner. The session and user labels sit at the top left
		// and are blank while the controller has no user.
		Rect rect = new Rect(Screen.width-100, 0, 100, 20);
		GUI.Box (rect, GUIContent.none);
		
		Rect sessionRect = new Rect(0, 0, 400, 25);
		Rect userRect = new Rect(0, 25, 400, 25);
		GUI.Box (sessionRect, GUIContent.none);
		GUI.Box (userRect, GUIContent.none);
		// Both labels check the controller's user for null. It becomes set when authentication
		// returns a User and becomes null again after a disconnect.
		GUI.Label(sessionRect, " App42 SessionId: " + (netControllerInstance.user != null ? netControllerInstance.user.GetSessionId() : string.Empty));
		GUI.Label(userRect, " User Name: " + (netControllerInstance.user != null && netControllerInstance.user.userName != null ? netControllerInstance.user.userName: string.Empty));
		
		// Mode buttons run along the bottom edge, 210 pixels apart. Each one also calls
		// SortGuiDepth to bring this panel in front of the other testers.
		if (GUI.Button(new Rect(0, Screen.height - 30, 200, 30), "User")){
			SortGuiDepth();
			testMode = TESTMODE.USER;
		}
		if (GUI.Button(new Rect(210, Screen.height - 30, 200, 30), "Storage")){
			SortGuiDepth();
			testMode = TESTMODE.STORAGE;
		}
		if (GUI.Button(new Rect(420, Screen.height - 30, 200, 30), "Social")){
			SortGuiDepth();
			testMode = TESTMODE.SOCIAL;
		}
		if (GUI.Button(new Rect(630, Screen.height - 30, 200, 30), "Hide Test")){
			SortGuiDepth();
			testMode = TESTMODE.HIDE;
		}
	
		// Allow user to retry the service request if a response (synchronous/asynchronous) is not returned due to service discoonection, maintenance, timeout, etc. 
		if(isRetryingUserService) {
			// Drawn even in HIDE mode. After a SystemException the user finish handler stays
			// attached, so the retried reply still reaches it.
			Rect retryBtnRect = Utilities.CenterRectangle (new Rect(0, 0, 200, 30));
			if (GUI.Button (retryBtnRect, "RETRY (USER)")) {
				SortGuiDepth();
				isRetryingUserService = false;
				netUserService.Retry();
			}
		}
		
		//main test window is hidden when test mode is set to hide
		if(testMode != TESTMODE.HIDE) {
			// The result box and the main window are drawn first, then each modal window whose
			// flag is set. User windows share DoCreateUserWindow, storage windows share
			// DoCreateStorageWindow, and each of those functions branches on the id it receives.
			GUI.TextArea (new Rect (10, 50, Screen.width - 20, 100), netResult);
			windowRectTestBtnsWindow = GUILayout.Window (testBtnsWindowId, windowRectTestBtnsWindow, DoCreateMainTesterWindow, "Test Window");
			if (isCreatingUser) {   
				// Each window call stores the returned rect back into its field, so the window
				// keeps its position on the next pass.
				windowRectCreateUser = GUI.ModalWindow (createUserWindowId, windowRectCreateUser, DoCreateUserWindow,  "Create User");
			}
			if (isGettingUser) {    
				windowRectGetUser = GUI.ModalWindow (getUserWindowId, windowRectGetUser, DoCreateUserWindow,  "Get User");
			}
			if (isGettingAllUsers) {
				windowRectGetAllUsers = GUI.ModalWindow (getAllUsersWindowId, windowRectGetAllUsers, DoCreateUserWindow,  "Get All Users");
			}
			if (isUpdatingEmail) {
				windowRectUpdateEmail = GUI.ModalWindow (updateEmailWindowId, windowRectUpdateEmail, DoCreateUserWindow,  "Update Email");
			}
			if (isDeletingUser) {
				windowRectDeleteUser = GUI.ModalWindow (deleteUserWindowId, windowRectDeleteUser, DoCreateUserWindow,  "Delete User");
			}
			if(isAuthenticatingUser) {
				windowRectAuthenticateUser = GUI.ModalWindow(authenticateUserWindowId, windowRectAuthenticateUser, DoCreateUserWindow, "Authenticate User");
			}
			if (isChangingPassword) {
				windowRectChangePassword = GUI.ModalWindow (changePasswordWindowId, windowRectChangePassword, DoCreateUserWindow,  "Change UserPassword");
			}
			if (isLockingUser) {
				windowRectLockUser = GUI.ModalWindow (lockUserWindowId, windowRectLockUser, DoCreateUserWindow,  "Lock User");
			}
			if (isUnLockingUser) {
				windowRectUnLockUser = GUI.ModalWindow (unLockUserWindowId, windowRectUnLockUser, DoCreateUserWindow,  "Unlock User");
			}
			if (isGettingLockedUsers) {
				windowRectGetLockedUsers = GUI.ModalWindow (getLockedUsersWindowId, windowRectGetLockedUsers, DoCreateUserWindow,  "Get LockedUsers");
			}
			if (isGettingUsersPaging) {
				windowRectGetUsersPaging = GUI.ModalWindow (getUsersPagingWindowId, windowRectGetUsersPaging, DoCreateUserWindow, "GetAllUsersByPaging");
			}
			if (isGettingUserCount) {
				windowRectGetUserCount = GUI.ModalWindow (getUserCountWindowId, windowRectGetUserCount, DoCreateUserWindow,  "GetAllUsersCount");
			}
			if (isContactResettingUserPass) {
				windowRectContactResetUserPass = GUI.ModalWindow (contactResetUserPassWindowId, windowRectContactResetUserPass, DoCreateUserWindow,  "ContactResetUserPassword");
			}
			if (isLoggingOut) {
				windowRectLogOut = GUI.ModalWindow (logOutWindowId, windowRectLogOut, DoCreateUserWindow,  "Log out");
			}
			if (isGettingLockedUsersCount) {
				windowRectGetLockedUsersCount = GUI.ModalWindow (getLockedUsersCountWindowId, windowRectGetLockedUsersCount, DoCreateUserWindow,  "GetLockedUsersCount");
			}
			if (isGettingUserByEmail) {
				windowRectGetUserByEmail = GUI.ModalWindow (getUserByEmailWindowId, windowRectGetUserByEmail, DoCreateUserWindow,  "GetUserByEmailId");
			}
			if (isGettingLockedUsersPaging) {
				windowRectGetLockedUsersPaging = GUI.ModalWindow (getLockedUsersPagingWindowId, windowRectGetLockedUsersPaging, DoCreateUserWindow,  "GetLockedUsersByPaging");
			}
			if (isCreatingUpdatingProfile) {
				// Checked on every pass. With no authenticated user the profile window closes
				// itself and the result box says why.
				if(netControllerInstance.user == null) {
					isCreatingUpdatingProfile = false;
					netResult = "no user authenticated yet";
				}
				else {
					windowRectCreateUpdateProfile = GUI.ModalWindow (createUpdateProfileWindowId, windowRectCreateUpdateProfile, DoCreateUserWindow,  "CreateOrUpdateProfile");
				}
			}
			if (isCreatingUserWRole) {
				windowRectCreateUserWRole = GUI.ModalWindow (createUserWRoleWindowId, windowRectCreateUserWRole, DoCreateUserWindow,  "CreateUserWithRole");
			}
			if (isAssigningRoles) {
				windowRectAssignRoles = GUI.ModalWindow (assignRolesWindowId, windowRectAssignRoles, DoCreateUserWindow,  "AssignRoles");
			}
			if(isInsertingJSONDoc) {
				// Storage windows from here on route to DoCreateStorageWindow, and the last one
				// routes to DoCreateSocialWindow.
				windowRectInsertJSONDoc = GUI.ModalWindow(insertJSONDocWindowId, windowRectInsertJSONDoc, DoCreateStorageWindow, "Insert JsonDoc");
			}
			if (isFindingAllDocs) {
				windowRectFindAllDocs = GUI.ModalWindow (findAllDocsWindowId, windowRectFindAllDocs, DoCreateStorageWindow,  "Find AllDocuments");
			}
			if (isFindingAllCollections) {
				windowRectFindAllCollections = GUI.ModalWindow (findAllCollectionsWindowId, windowRectFindAllCollections, DoCreateStorageWindow,  "Find AllCollections");
			}
			if (isFindingDocById) {
				windowRectFindDocById = GUI.ModalWindow (findDocByIdWindowId, windowRectFindDocById, DoCreateStorageWindow,  "Find DocumentById");
			}
			if (isFindingDocByKeyVal) {
				windowRectFindDocByKeyVal = GUI.ModalWindow (findDocByKeyValWindowId, windowRectFindDocByKeyVal, DoCreateStorageWindow,  "Find DocumentByKeyValue");
			}
			if (isUpdatingDocByKeyVal) {
				windowRectUpdateDocByKeyVal = GUI.ModalWindow (updateDocByKeyValWindowId, windowRectUpdateDocByKeyVal, DoCreateStorageWindow,  "UpdateDocumentByKeyValue");
			}
			if (isUpdatingDocById) {
				windowRectUpdateDocById = GUI.ModalWindow (updateDocByIdWindowId, windowRectUpdateDocById, DoCreateStorageWindow,  "UpdateDocumentById");
			}
			if (isDeletingDocById) {
				windowRectDeleteDocById = GUI.ModalWindow (deleteDocByIdWindowId, windowRectDeleteDocById, DoCreateStorageWindow,  "Delete DocumentById");
			}
			if (isDeletingDocByKeyVal) {
				windowRectDeleteDocByKeyVal = GUI.ModalWindow (deleteDocByKeyValWindowId, windowRectDeleteDocByKeyVal, DoCreateStorageWindow,  "Delete DocumentsByKeyValue");
			}
			if (isDeletingAllDocs) {
				windowRectDeleteAllDocs = GUI.ModalWindow (deleteAllDocsWindowId, windowRectDeleteAllDocs, DoCreateStorageWindow,  "DeleteAllDocuments");
			}
			if (isFindingAllDocsCount) {
				windowRectFindAllDocsCount = GUI.ModalWindow (findAllDocsCountWindowId, windowRectFindAllDocsCount, DoCreateStorageWindow,  "FindAllDocumentsCount");
			}
			if (isFindingAllDocsPaging) {
				windowRectFindAllDocsPaging = GUI.ModalWindow (findAllDocsPagingWindowId, windowRectFindAllDocsPaging, DoCreateStorageWindow, "FindAllDocumentsByPaging");
			}
			if (isInsertingDocGeoTag) {
				windowRectInsertDocGeoTag = GUI.ModalWindow (insertDocGeoTagWindowId, windowRectInsertDocGeoTag, DoCreateStorageWindow,  "InsertJsonWithGeoTag");
			}
			if (isFindingDocsByLoc) {
				windowRectFindDocsByLoc = GUI.ModalWindow (findDocsByLocWindowId, windowRectFindDocsByLoc, DoCreateStorageWindow,  "FindDocumentsByLocation");
			}
			if (isFindingDocsSelKeys) {
				windowRectFindDocsSelKeys = GUI.ModalWindow (findDocsSelKeysWindowId, windowRectFindDocsSelKeys, DoCreateStorageWindow,  "FindAllDocumentsSelectKeys");
			}
			if (isFindingDocsByQuery) {
				windowRectFindDocsByQuery = GUI.ModalWindow (findDocsbyQueryWindowId, windowRectFindDocsByQuery, DoCreateStorageWindow,  "FindDocumentsByQuery");
			}
			if (isSavingUpdatingDoc) {
				windowRectSaveUpdateDoc = GUI.ModalWindow (saveUpdateDocWindowId, windowRectSaveUpdateDoc, DoCreateStorageWindow, "SaveOrUpdateDocument");
			}
			if(isLinkingUserFBAcct) {
				windowRectLinkUserFBAccount = GUI.ModalWindow(linkUserFBAcctWindowId, windowRectLinkUserFBAccount, DoCreateSocialWindow, "LinkUserFacebookAccount");
			}
		}
	}
	
	/// <summary>
	/// Window function for the main test window. It draws the current mode's buttons inside a
	/// scroll view, so the rows can be scrolled when they do not fit, then makes the whole window
	/// draggable. In HIDE mode this function is not called at all.
	/// </summary>
	void DoCreateMainTesterWindow(int windowId) {
		scrollPos = GUILayout.BeginScrollView (scrollPos);
		if(testMode == TESTMODE.USER) {
			DrawUserTestWindow();
		}
		else if(testMode == TESTMODE.STORAGE) {
			DrawStorageTestWindow();
		}
		else if(testMode == TESTMODE.SOCIAL) {
			DrawSocialTestWindow();
		}
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}
	
	/// <summary>
	/// Buttons sit in rows of three, each 200 by 30, and each toggles its window flag, so a second
	/// click closes the window without sending anything. Each condition calls Button before
	/// checking the waiting flag, so every button is still laid out and drawn while a request is
	/// pending; only the click is ignored.
	/// </summary>
	void DrawUserTestWindow() {
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Create User", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isCreatingUser = !isCreatingUser;
		}
		if (GUILayout.Button ("Get User", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingUser = !isGettingUser;
		}
		if (GUILayout.Button ("Get All Users", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingAllUsers = !isGettingAllUsers;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Update Email", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isUpdatingEmail = !isUpdatingEmail;
		}
		if (GUILayout.Button ("Delete User", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isDeletingUser = !isDeletingUser;
		}
		if(GUILayout.Button("Authenticate User", GUILayout.Width(200), GUILayout.Height (30)) && !isWaitingForResults) {
			isAuthenticatingUser = !isAuthenticatingUser;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Change UserPassword", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isChangingPassword = !isChangingPassword;
		}
		if (GUILayout.Button ("Lock User", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isLockingUser = !isLockingUser;
		}
		if (GUILayout.Button ("Unlock User", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isUnLockingUser = !isUnLockingUser;
		}
		GUILayout.EndHorizontal ();

		GUILayout.BeginHorizontal ();

		if (GUILayout.Button ("Get LockedUsers", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingLockedUsers = !isGettingLockedUsers;
		}
		if (GUILayout.Button ("GetAllUsersByPaging", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingUsersPaging = !isGettingUsersPaging;
		}
		if (GUILayout.Button ("GetAllUsersCount", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingUserCount = !isGettingUserCount;
		}

		GUILayout.EndHorizontal ();

		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("ContactResetUserPassword", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isContactResettingUserPass = !isContactResettingUserPass;
		}
		if (GUILayout.Button ("Log out", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isLoggingOut = !isLoggingOut;
		}
		
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		
		if (GUILayout.Button ("GetLockedUsersCount", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingLockedUsersCount = !isGettingLockedUsersCount;
		}
		if (GUILayout.Button ("GetUserByEmailId", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingUserByEmail = !isGettingUserByEmail;
		}
		if (GUILayout.Button ("GetLockedUsersByPaging", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isGettingLockedUsersPaging = !isGettingLockedUsersPaging;
		}
		
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("CreateOrUpdateProfile", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isCreatingUpdatingProfile = !isCreatingUpdatingProfile;
		}
		if (GUILayout.Button ("CreateUserWithRole", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isCreatingUserWRole = !isCreatingUserWRole;
		}
		if (GUILayout.Button ("AssignRoles", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isAssigningRoles = !isAssigningRoles;
		}
		GUILayout.EndHorizontal ();
	}
	
	/// <summary>
	/// Same toggle pattern as the user buttons, for the storage windows.
	/// </summary>
	void DrawStorageTestWindow() {
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Insert JsonDoc", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isInsertingJSONDoc = !isInsertingJSONDoc;
		}
		if (GUILayout.Button ("Find AllDocuments", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingAllDocs = !isFindingAllDocs;
		}
		if (GUILayout.Button ("Find AllCollections", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingAllCollections = !isFindingAllCollections;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Find DocumentById", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingDocById = !isFindingDocById;
		}
		if (GUILayout.Button ("Find DocumentByKeyValue", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingDocByKeyVal = !isFindingDocByKeyVal;
		}
		if (GUILayout.Button ("UpdateDocumentByKeyValue", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isUpdatingDocByKeyVal = !isUpdatingDocByKeyVal;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("UpdateDocumentById", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isUpdatingDocById = !isUpdatingDocById;
		}
		if (GUILayout.Button ("Delete DocumentById", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isDeletingDocById = !isDeletingDocById;
		}
		if (GUILayout.Button ("Delete DocumentsByKeyValue", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isDeletingDocByKeyVal = !isDeletingDocByKeyVal;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("DeleteAllDocuments", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isDeletingAllDocs = !isDeletingAllDocs;
		}
		if (GUILayout.Button ("FindAllDocumentsCount", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingAllDocsCount = !isFindingAllDocsCount;
		}
		if (GUILayout.Button ("FindAllDocumentsByPaging", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingAllDocsPaging = !isFindingAllDocsPaging;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("InsertJsonWithGeoTag", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isInsertingDocGeoTag = !isInsertingDocGeoTag;
		}
		if (GUILayout.Button ("FindDocumentsByLocation", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingDocsByLoc = !isFindingDocsByLoc;
		}
		if (GUILayout.Button ("FindAllDocumentsSelectKeys", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingDocsSelKeys = !isFindingDocsSelKeys;
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("FindDocumentsByQuery", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isFindingDocsByQuery = !isFindingDocsByQuery;
		}
		if (GUILayout.Button ("SaveOrUpdateDocument", GUILayout.Width (200), GUILayout.Height (30)) && !isWaitingForResults) {
			isSavingUpdatingDoc = !isSavingUpdatingDoc;
		}
		GUILayout.EndHorizontal ();
	}

	/// <summary>
	/// A single button, which opens the window for linking a user to a Facebook account.
	/// </summary>
	void DrawSocialTestWindow() {
		GUILayout.BeginHorizontal ();
		
		if(GUILayout.Button("LinkUserFacebookAccount", GUILayout.Width(200), GUILayout.Height(30)) && !isWaitingForResults) {
			isLinkingUserFBAcct = !isLinkingUserFBAcct;
		}
		GUILayout.EndHorizontal ();
	}
	
	/// <summary>
	/// Shared window function for all user modal windows, with the id choosing the branch. Each
	/// branch returns at once if its flag is false, so a call never acts on a window that is
	/// already closed.
	/// </summary>
	void DoCreateUserWindow(int windowId) {
		if (windowId == createUserWindowId) {
			if (!isCreatingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editPassword = GUILayout.TextField (editPassword);
			editEmail = GUILayout.TextField (editEmail);

			// Submit follows the pattern used throughout: clear the window flag, set the waiting
			// flag, attach the finish handler, then send. An App42Exception thrown by the call
			// goes to the same handler with null data, so the message still reaches the result box
			// and the waiting flag is cleared.
			if (GUILayout.Button ("Submit")) {
				isCreatingUser = false;
				isWaitingForResults = true;
				try {
					// Attached for each request; the handler detaches itself when it receives
					// anything other than a SystemException.
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.CreateUser (editUserName, editPassword, editEmail, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			// Cancel only closes the window. Nothing has been sent, so the waiting flag is left
			// alone.
			if (GUILayout.Button ("Cancel")) {
				isCreatingUser = false;
			}
		}
		if (windowId == getUserWindowId) {   
			if (!isGettingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			if (GUILayout.Button ("Submit")) {
				isGettingUser = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.GetUser (editUserName, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingUser = false;
			}
		}
		if (windowId == getAllUsersWindowId) {
			if (!isGettingAllUsers) {
				return;
			}
			// No input is needed, so the request goes out on the window's first run. The flag is
			// cleared first so that later GUI passes do not send it again.
			isGettingAllUsers = false;
			isWaitingForResults = true;
			try {
				netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
				netUserService.GetAllUsers (netUserCallBack);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingAllUsers = false;
			}
		}
		if (windowId == updateEmailWindowId) {
			if (!isUpdatingEmail) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editEmail = GUILayout.TextField (editEmail);
			if (GUILayout.Button ("Submit")) {
				isUpdatingEmail = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.UpdateEmail (editUserName, editEmail, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isUpdatingEmail = false;
			}
		}
		if (windowId == deleteUserWindowId) {
			if (!isDeletingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			if (GUILayout.Button ("Submit")) {
				isDeletingUser = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.DeleteUser (editUserName, netUserCallBack, false);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isDeletingUser = false;
			}
		}
		if(windowId == authenticateUserWindowId) {
			if(!isAuthenticatingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editPassword = GUILayout.TextField (editPassword);
			if(GUILayout.Button("Submit")) {
				isAuthenticatingUser = false;
				isWaitingForResults = true;
				try {
					// Uses the authenticate handler instead of OnFinishedNetworkingUser, so a
					// returned User becomes the controller's current user.
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingAuthenticateUser;
					netUserService.AuthenticateUser(editUserName, editPassword, netUserCallBack);
				} catch(App42Exception e) {
					OnFinishedNetworkingUser(e.Message, null);
				}
			}
			if(GUILayout.Button("Cancel")) {
				isAuthenticatingUser = false;
			}
		}
		if (windowId == changePasswordWindowId) {
			if (!isChangingPassword) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editPassword = GUILayout.TextField (editPassword);
			editNewPassword = GUILayout.TextField (editNewPassword);
			if (GUILayout.Button ("Submit")) {
				isChangingPassword = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.ChangeUserPassword (editUserName, editPassword, editNewPassword, netUserCallBack);
					// Copied only after the call returns without an App42Exception, so a failure
					// while sending keeps the old password in the field.
					editPassword = editNewPassword;
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isChangingPassword = false;
			}
		}
		if (windowId == lockUserWindowId) {
			if (!isLockingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			if (GUILayout.Button ("Submit")) {
				isLockingUser = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.LockUser (editUserName, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isLockingUser = false;
			}
		}
		if (windowId == unLockUserWindowId) {
			if (!isUnLockingUser) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			if (GUILayout.Button ("Submit")) {
				isUnLockingUser = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.UnlockUser (editUserName, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isUnLockingUser = false;
			}
		}
		if (windowId == getLockedUsersWindowId) {
			if (!isGettingLockedUsers) {
				return;
			}
			// Sent on the first run for the same reason as Get All Users.
			isGettingLockedUsers = false;
			isWaitingForResults = true;
			try {
				netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
				netUserService.GetLockedUsers (netUserCallBack);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingLockedUsers = false;
			}
		}
		if (windowId == getUsersPagingWindowId) {
			if (!isGettingUsersPaging) {
				return;
			}
			int editPaging;
			// The field shows the current number and parses the text back on every pass. Text that
			// is not an integer resets the value, so clearing the field shows 1 on the next pass.
			// Negative numbers parse and are sent as typed.
			string edit = GUILayout.TextField(pagingMax.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingMax = editPaging;
			}
			else {
				pagingMax = 1;
			}
			
			// The offset follows the same rule, falling back to 0 when its text does not parse.
			edit = GUILayout.TextField(pagingOffSet.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingOffSet = editPaging;
			}
			else {
				pagingOffSet = 0;
			}
			
			if (GUILayout.Button ("Submit")) {
				isGettingUsersPaging = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.GetAllUsers (pagingMax, pagingOffSet, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingUsersPaging = false;
			}
		}
		if (windowId == getUserCountWindowId) {
			if (!isGettingUserCount) {
				return;
			}
			// Sent on the first run for the same reason as Get All Users.
			isGettingUserCount = false;
			isWaitingForResults = true;
			try {
				netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
				netUserService.GetAllUsersCount (netUserCallBack);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingUserCount = false;
			}
		}
		if (windowId == contactResetUserPassWindowId) {
			if (!isContactResettingUserPass) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			if (GUILayout.Button ("Submit")) {
				isContactResettingUserPass = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.ResetUserPassword (editUserName, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isContactResettingUserPass = false;
			}
		}
		if (windowId == logOutWindowId) {
			if (!isLoggingOut) {
				return;
			}
			isLoggingOut = false;
			isWaitingForResults = true;

			try {
				// Disconnect(true) is called at once. Completion arrives through
				// HandleOnNetworkingDisconnected, which clears the waiting flag and the user. An
				// App42Exception instead goes to OnFinishedNetworkingUser, which clears the
				// waiting flag.
				netControllerInstance.Disconnect(true);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isLoggingOut = false;
			}
		}
		if (windowId == getLockedUsersCountWindowId) {
			if (!isGettingLockedUsersCount) {
				return;
			}
			// Sent on the first run for the same reason as Get All Users.
			isGettingLockedUsersCount = false;
			isWaitingForResults = true;
			try {
				netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
				netUserService.GetLockedUsersCount (netUserCallBack);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingLockedUsersCount = false;
			}
		}
		if (windowId == getUserByEmailWindowId) {
			if (!isGettingUserByEmail) {
				return;
			}
			editEmail = GUILayout.TextField (editEmail);
			if (GUILayout.Button ("Submit")) {
				isGettingUserByEmail = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.GetUserByEmailId (editEmail, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingUserByEmail = false;
			}
		}
		if (windowId == getLockedUsersPagingWindowId) {
			if (!isGettingLockedUsersPaging) {
				return;
			}	
			// Same parsing as GetAllUsersByPaging, on the same shared pagingMax and pagingOffSet
			// fields.
			int editPaging;
			string edit = GUILayout.TextField(pagingMax.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingMax = editPaging;
			}
			else {
				pagingMax = 1;
			}
			edit = GUILayout.TextField(pagingOffSet.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingOffSet = editPaging;
			}
			else {
				pagingOffSet = 0;
			}
			if (GUILayout.Button ("Submit")) {
				isGettingLockedUsersPaging = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.GetLockedUsers (pagingMax, pagingOffSet, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isGettingLockedUsersPaging = false;
			}
		}
		if (windowId == createUpdateProfileWindowId) {
			if (!isCreatingUpdatingProfile) {
				return;
			}
			// Ten profile fields are edited in this order: country, city, first name, last name,
			// home landline, mobile, office landline, sex, state, birth date.
			editCountry= GUILayout.TextField(editCountry);
			editCity=GUILayout.TextField(editCity);
			editFirstName=GUILayout.TextField(editFirstName);
			editLastName=GUILayout.TextField(editLastName);
			editHomeLandLine = GUILayout.TextField(editHomeLandLine);
			editMobile=GUILayout.TextField(editMobile);
			editOfficeLandline=GUILayout.TextField(editOfficeLandline);
			editSex= GUILayout.TextField(editSex);
			editState=GUILayout.TextField(editState);
			editBday=GUILayout.TextField(editBday);

			if (GUILayout.Button ("Submit")) {
				try {
					// Built from the controller's current user, which OnGUI checked for null
					// before drawing this window.
					User.Profile profile = new User.Profile(netControllerInstance.user);
					profile.SetCountry(editCountry);
					profile.SetCity(editCity);
					profile.SetFirstName(editFirstName);
					profile.SetLastName(editLastName);
					profile.SetHomeLandLine(editHomeLandLine);
					profile.SetMobile(editMobile);
					profile.SetOfficeLandLine(editOfficeLandline);
					profile.SetSex(editSex);
					// Checked after SetSex. On a bad value the pass returns with the window still
					// open and the waiting flag unchanged, so the entry can be corrected and
					// submitted again.
					if(editSex != UserGender.MALE && editSex != UserGender.FEMALE) {
						netResult = "invalid sex, can only be \"" + (UserGender.MALE) + "\" or \"" + (UserGender.FEMALE) + "\"";
						return;
					}
					profile.SetState(editState);
					try {
						// Convert.ToDateTime follows the current culture, and any exception it
						// throws is caught here. The window stays open with a format hint; for
						// example, 13/45/2014 fails to parse.
						profile.SetDateOfBirth(Convert.ToDateTime(editBday));
					}
					catch  {
						netResult = "invalid date of birth (use MM/DD/YYYY)";
						return;
					}
					// The window is closed and the waiting flag is set only after both checks
					// pass.
					isCreatingUpdatingProfile = false;
					isWaitingForResults = true;
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					// The request takes the controller's user rather than the profile object built
					// from it.
					netUserService.CreateOrUpdateProfile(netControllerInstance.user, netUserCallBack);
				}
				catch(App42Exception e) {
					OnFinishedNetworkingUser(e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isCreatingUpdatingProfile = false;
			}
		}
		
		if (windowId == createUserWRoleWindowId) {
			if (!isCreatingUserWRole) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editPassword = GUILayout.TextField (editPassword);
			editEmail = GUILayout.TextField (editEmail);
			editRoles = GUILayout.TextField (editRoles);
			if (GUILayout.Button ("Submit")) {
				// Splits on commas only. "Admin,Manager" gives two roles, "Admin, Manager" keeps a
				// leading space on the second, and an empty field gives one empty role.
				IList<String> roles = editRoles.Split(',').ToList();
				isCreatingUserWRole = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.CreateUser (editUserName, editPassword, editEmail, roles, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isCreatingUserWRole = false;
			}
		}
		if (windowId == assignRolesWindowId) {
			if (!isAssigningRoles) {
				return;
			}
			editUserName = GUILayout.TextField (editUserName);
			editRoles = GUILayout.TextField (editRoles);
			if (GUILayout.Button ("Submit")) {
				// Same split as CreateUserWithRole; the resulting list is sent with the typed user
				// name.
				IList<String> roles = editRoles.Split(',').ToList();
				isAssigningRoles = false;
				isWaitingForResults = true;
				try {
					netUserCallBack.OnNetworkingUserFinished += OnFinishedNetworkingUser;
					netUserService.AssignRoles (editUserName, roles, netUserCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isAssigningRoles = false;
			}
		}
	}
	
	/// <summary>
	/// Shared window function for the storage windows. It follows the same flag, waiting and
	/// handler pattern as the user windows. An exception thrown while sending is shown through
	/// OnFinishedNetworkingUser with null data, which writes the message and clears the waiting
	/// flag.
	/// </summary>
	void DoCreateStorageWindow(int windowId) {
		if (windowId == insertJSONDocWindowId) {
			if (!isInsertingJSONDoc) {
				return;
			}
			editCollectionName = GUILayout.TextField (editCollectionName);
			editJsonDoc = GUILayout.TextField (editJsonDoc);
			if (GUILayout.Button ("Submit")) {
				isInsertingJSONDoc = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// The collection name and JSON text go to the service unchanged; the text is
					// not checked here.
					netStorageService.InsertJSONDocument (editCollectionName, editJsonDoc, netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isInsertingJSONDoc = false;
			}
		}
		if (windowId == findAllDocsWindowId) {
			if (!isFindingAllDocs) {
				return;
			}
			editCollectionName = GUILayout.TextField (editCollectionName);
			if (GUILayout.Button ("Submit")) {
				isFindingAllDocs = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.FindAllDocuments (editCollectionName, netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingAllDocs = false;
			}
		}
		if (windowId == findAllCollectionsWindowId) {
			if (!isFindingAllCollections) {
				return;
			}
			// No input is needed, so the request goes out on the window's first run, and the flag
			// is cleared first.
			isFindingAllCollections = false;
			isWaitingForResults = true;
			try {
				netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
				netStorageService.FindAllCollections (netStorageCallBack);
			} catch (App42Exception e) {
				OnFinishedNetworkingUser (e.Message, null);
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingAllCollections = false;
			}
		}
		if (windowId == findDocByIdWindowId) {
			if (!isFindingDocById) return;
			editCollectionName=GUILayout.TextField(editCollectionName);
			editDocId=GUILayout.TextField(editDocId);
			if (GUILayout.Button ("Submit")) {
				isFindingDocById = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.FindDocumentById (editCollectionName, editDocId, netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingDocById = false;
			}
		}
		if (windowId == findDocByKeyValWindowId) {
			if (!isFindingDocByKeyVal) return;
			editCollectionName=GUILayout.TextField(editCollectionName);
			editKey=GUILayout.TextField(editKey);
			editVal=GUILayout.TextField(editVal);
			if (GUILayout.Button ("Submit")) {
				isFindingDocByKeyVal = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.FindDocumentByKeyValue(editCollectionName,editKey,editVal,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingDocByKeyVal = false;
			}
		}
		if (windowId == updateDocByKeyValWindowId) {
			if (!isUpdatingDocByKeyVal) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editKey=GUILayout.TextField(editKey);
			editVal=GUILayout.TextField(editVal);
			editNewJsonDoc=GUILayout.TextField(editNewJsonDoc);
			if (GUILayout.Button ("Submit")) {
				isUpdatingDocByKeyVal = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Documents matching the key and value get editNewJsonDoc as their new
					// content.
					netStorageService.UpdateDocumentByKeyValue(editCollectionName,editKey,editVal,editNewJsonDoc,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isUpdatingDocByKeyVal = false;
			}
		}
		if (windowId == updateDocByIdWindowId) {
			if (!isUpdatingDocById) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editDocId=GUILayout.TextField(editDocId);
			editNewJsonDoc=GUILayout.TextField(editNewJsonDoc);
			if (GUILayout.Button ("Submit")) {
				isUpdatingDocById = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Same as the key and value update, but the target is chosen by document id.
					netStorageService.UpdateDocumentByDocId(editCollectionName,editDocId,editNewJsonDoc,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isUpdatingDocById = false;
			}
		}
		if (windowId == deleteDocByIdWindowId) {
			if (!isDeletingDocById) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editDocId=GUILayout.TextField(editDocId);
			if (GUILayout.Button ("Submit")) {
				isDeletingDocById = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.DeleteDocumentById(editCollectionName,editDocId,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isDeletingDocById = false;
			}
		}
		if (windowId == deleteDocByKeyValWindowId) {
			if (!isDeletingDocByKeyVal) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editKey=GUILayout.TextField(editKey);
			editVal=GUILayout.TextField(editVal);
			if (GUILayout.Button ("Submit")) {
				isDeletingDocByKeyVal = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.DeleteDocumentsByKeyValue(editCollectionName,editKey,editVal,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isDeletingDocByKeyVal = false;
			}
		}
		if (windowId == deleteAllDocsWindowId) {
			if (!isDeletingAllDocs) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			if (GUILayout.Button ("Submit")) {
				isDeletingAllDocs = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Takes only the collection name; every document in that collection is the
					// target.
					netStorageService.DeleteAllDocuments(editCollectionName,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isDeletingAllDocs = false;
			}
		}
		if (windowId == findAllDocsCountWindowId) {   
			if (!isFindingAllDocsCount) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			if (GUILayout.Button ("Submit")) {
				isFindingAllDocsCount = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					netStorageService.FindAllDocumentsCount(editCollectionName,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingAllDocsCount = false;
			}
		}
		if (windowId == findAllDocsPagingWindowId) {
			if (!isFindingAllDocsPaging) {
				return;
			}
			editCollectionName=GUILayout.TextField(editCollectionName);
			int editPaging;
			// Same parsing as the user paging windows, on the same shared page size and offset.
			string edit = GUILayout.TextField(pagingMax.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingMax = editPaging;
			}
			else {
				pagingMax = 1;
			}
			edit = GUILayout.TextField(pagingOffSet.ToString());
			if(Int32.TryParse(edit, out editPaging)) {
				pagingOffSet = editPaging;
			}
			else {
				pagingOffSet = 0;
			}
			if (GUILayout.Button ("Submit")) {
				isFindingAllDocsPaging = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// The paging overload of FindAllDocuments, with the page size before the
					// offset.
					netStorageService.FindAllDocuments (editCollectionName, pagingMax, pagingOffSet, netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingAllDocsPaging = false;
			}
		}
		if (windowId == insertDocGeoTagWindowId) {
			if (!isInsertingDocGeoTag) {
				return;
			}
			editCollectionName=GUILayout.TextField(editCollectionName);
			editJsonDoc=GUILayout.TextField(editJsonDoc);
			float editPaging;
			// Latitude and longitude are parsed on every pass like the paging fields. Unparsable
			// text resets latitude to 1 and longitude to 0. ToString and Single.TryParse both
			// follow the current culture, so the decimal separator does too.
			string   edit = GUILayout.TextField(editLatitude.ToString());
			if(Single.TryParse(edit, out editPaging)) {
				editLatitude = editPaging;
			}
			else {
				editLatitude = 1;
			}
			edit = GUILayout.TextField(editLongitude.ToString());
			if(Single.TryParse(edit, out editPaging)) {
				editLongitude = editPaging;
			}
			else {
				editLongitude = 0;
			}
			
			if (GUILayout.Button ("Submit")) {
				isInsertingDocGeoTag = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					GeoTag geoTag=new GeoTag();
					geoTag.SetLat((double)(editLatitude));
					geoTag.SetLng((double)(editLongitude));
					// The geotag is set on the storage service object before the insert, because
					// this InsertJSONDocument call takes no geotag argument.
					netStorageService.SetGeoTag(geoTag);
					netStorageService.InsertJSONDocument(editCollectionName,editJsonDoc,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isInsertingDocGeoTag = false;
			}
		}
		if (windowId == findDocsByLocWindowId) {
			if (!isFindingDocsByLoc) {
				return;
			}
			editCollectionName=GUILayout.TextField(editCollectionName);
			float editPaging;
			string edit = GUILayout.TextField(editLatitude.ToString());
			if(Single.TryParse(edit, out editPaging)) {
				editLatitude = editPaging;
			}
			else {
				editLatitude = 1;
			}
			edit = GUILayout.TextField(editLongitude.ToString());
			if(Single.TryParse(edit, out editPaging)) {
				editLongitude = editPaging;
			}
			else {
				editLongitude = 0;
			}
			if (GUILayout.Button ("Submit")) {
				isFindingDocsByLoc = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Builds the point from the same shared latitude and longitude fields as the
					// geotag insert.
					GeoTag geoTag=new GeoTag();
					geoTag.SetLat((double)(editLatitude));
					geoTag.SetLng((double)(editLongitude));
					// Asks for documents NEAR the typed point, with a fixed 100 passed as the last
					// argument to BuildGeoQuery.
					GeoQuery query=QueryBuilder.BuildGeoQuery(geoTag,GeoOperator.NEAR,100);
					netStorageService.FindDocumentsByLocation(editCollectionName,query,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingDocsByLoc = false;
			}
		}
		if (windowId == findDocsSelKeysWindowId) {
			if (!isFindingDocsSelKeys) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editSearchKey1=GUILayout.TextField(editSearchKey1);
			if (GUILayout.Button ("Submit")) {
				isFindingDocsSelKeys = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Only one key is selected. The set is placed on the service object, and then
					// a plain FindAllDocuments is sent.
					HashSet<string> selectKeys=new HashSet< string >();
					selectKeys.Add(editSearchKey1);
					netStorageService.SetSelectKeys(selectKeys);
					netStorageService.FindAllDocuments (editCollectionName, netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingDocsSelKeys = false;
			}
		}
		if (windowId == findDocsbyQueryWindowId) {
			if (!isFindingDocsByQuery) {
				return;
			}
			editCollectionName=GUILayout.TextField(editCollectionName);
			
			editQ1Key=GUILayout.TextField(editQ1Key);
			editQ1Val=GUILayout.TextField(editQ1Val);
			
			editQ2Key=GUILayout.TextField(editQ2Key);
			editQ2Val=GUILayout.TextField(editQ2Val);
			
			editQ3Key=GUILayout.TextField(editQ3Key);
			editQ3Val=GUILayout.TextField(editQ3Val);
			
			if (GUILayout.Button ("Submit")) {
				isFindingDocsByQuery = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Builds (Q1 LIKE OR Q2 LIKE) AND Q3 LIKE. With the defaults this means
					// AppName like "de" or AppId like "123hg4bdb", and qw like "ewq".
					Query query1=QueryBuilder.Build(editQ1Key,editQ1Val,Operator.LIKE);
					Query query2=QueryBuilder.Build(editQ2Key,editQ2Val,Operator.LIKE);
					Query query3=QueryBuilder.CompoundOperator(query1,Operator.OR,query2);
					Query query4=QueryBuilder.Build(editQ3Key,editQ3Val,Operator.LIKE);
					Query query5=QueryBuilder.CompoundOperator(query3,Operator.AND,query4);
					netStorageService.FindDocumentsByQuery(editCollectionName,query5,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isFindingDocsByQuery = false;
			}
		}
		if (windowId == saveUpdateDocWindowId) {
			if (!isSavingUpdatingDoc) {
				return;
			}
			editCollectionName = GUILayout.TextField(editCollectionName);
			editKey=GUILayout.TextField(editKey);
			editVal=GUILayout.TextField(editVal);
			editNewJsonDoc=GUILayout.TextField(editNewJsonDoc);
			if (GUILayout.Button ("Submit")) {
				isSavingUpdatingDoc = false;
				isWaitingForResults = true;
				try {
					netStorageCallBack.OnNetworkingStorageFinished += OnFinishedNetworkingStorage;
					// Takes key, value and replacement JSON like UpdateDocumentByKeyValue, but
					// calls SaveOrUpdateDocumentByKeyValue.
					netStorageService.SaveOrUpdateDocumentByKeyValue(editCollectionName,editKey,editVal,editNewJsonDoc,netStorageCallBack);
				} catch (App42Exception e) {
					OnFinishedNetworkingUser (e.Message, null);
				}
			}
			if (GUILayout.Button ("Cancel")) {
				isSavingUpdatingDoc = false;
			}
		}
	}

	/// <summary>
	/// Window function for the Facebook link window, with its own callback object and finish
	/// handler.
	/// </summary>
	void DoCreateSocialWindow(int windowId) {
		if (windowId == linkUserFBAcctWindowId) {
			if (!isLinkingUserFBAcct) {
				return;
			}
			editFBUserName = GUILayout.TextField (editFBUserName);
			editFBAccessToken = GUILayout.TextField (editFBAccessToken);
			if(GUILayout.Button("Submit")) {
				isLinkingUserFBAcct = false;
				isWaitingForResults = true;
				try {
					netSocialCallBack.OnNetworkingSocialFinished += OnFinishedNetworkingSocial;
					netSocialService.LinkUserFacebookAccount(editFBUserName, editFBAccessToken, netSocialCallBack);
				} catch(App42Exception e) {
					// An exception here goes to the social handler, which detaches it, shows the
					// message and clears the waiting flag.
					OnFinishedNetworkingSocial(e.Message, null);
				}
			}
			if(GUILayout.Button("Cancel")) {
				isLinkingUserFBAcct = false;
			}
		}
	}
	
	/// <summary>
	/// Finish handler for user requests. When data is a SystemException, the handler stays attached
	/// and isWaitingForResults stays true, so the test buttons remain disabled and only RETRY can
	/// move things on. Any other data, including null from a caught App42Exception, detaches the
	/// handler, shows the text and re-enables the buttons.
	/// </summary>
	void OnFinishedNetworkingUser (string result, object data)
	{
		if(data is System.SystemException) {
			netResult = result;
			isRetryingUserService = true;
		}
		else {
			netUserCallBack.OnNetworkingUserFinished -= OnFinishedNetworkingUser;
			netResult = result;
			isWaitingForResults = false;
		}
	}
	/// <summary>
	/// Works like OnFinishedNetworkingUser, except that a User in data becomes the controller's
	/// current user. That fills the session and name labels and lets CreateOrUpdateProfile open.
	/// </summary>
	void OnFinishedNetworkingAuthenticateUser (string result, object data)
	{
		if(data is System.SystemException) {
			netResult = result;
			isRetryingUserService = true;
		}
		else if(data is User) {
			netUserCallBack.OnNetworkingUserFinished -= OnFinishedNetworkingAuthenticateUser;
			netControllerInstance.user = (User)data;
			netResult = result;
			isWaitingForResults = false;
		}
		else {
			netUserCallBack.OnNetworkingUserFinished -= OnFinishedNetworkingAuthenticateUser;
			netResult = result;
			isWaitingForResults = false;
		}
	}


	/// <summary>
	/// Storage replies always detach the handler, show the text and clear the waiting flag; no
	/// retry path exists for storage.
	/// </summary>
	void OnFinishedNetworkingStorage (string result, object storage)
	{
		// Detached before the text is shown, so the next storage Submit attaches it again for its
		// own reply.
		netStorageCallBack.OnNetworkingStorageFinished -= OnFinishedNetworkingStorage;
		netResult = result;
		isWaitingForResults = false;
	}

	/// <summary>
	/// Social replies follow the storage pattern: detach, show the text and clear the waiting flag.
	/// </summary>
	void OnFinishedNetworkingSocial(string result, object social) {
		netSocialCallBack.OnNetworkingSocialFinished -= OnFinishedNetworkingSocial;
		netResult = result;
		isWaitingForResults = false;
	}
	
	private void onFBLogin ()
	{

	}
	
	/// <summary>
	/// Static, so any button path can call it. It puts this panel at depth 0 and the backend and
	/// Facebook testers at 1 and 2, which brings this panel to the front.
	/// </summary>
	private static void SortGuiDepth() {
		guiDepth = 0;
		NetworkingBackendTester.guiDepth = 1;
		NetworkingFacebookTester.guiDepth = 2;
	}
}
