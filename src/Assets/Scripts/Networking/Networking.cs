using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.session;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.upload;
using CodeStage.AntiCheat.ObscuredTypes;
using SimpleJSON;
using AssemblyCSharp;

namespace zalsario
{
	// the game's one gateway to its App42 backend
	public class Networking : INetworking
	{
		public static CORPORATE_SETTINGS CorporateSettings { get; set; }
		public static bool staticIsGuest = false;
		public static readonly string SEC_PLAYER_PREFS_PLAYER = "secPlayer";
		public static readonly string SEC_PLAYER_PREFS_ACHIEVEMENTS = "secPlayerAchievements";
		public static string UpdateURL = "https://play.google.com/store/apps/details?id=com.zalsario.critters";

		private static readonly string API_KEY = "YOUR_APP42_API_KEY";
		private static readonly string SECRET_KEY = "YOUR_APP42_SECRET_KEY";
		private static readonly string TEST_API_KEY = "YOUR_APP42_TEST_API_KEY";
		private static readonly string TEST_SECRET_KEY = "YOUR_APP42_TEST_SECRET_KEY";
		private static readonly string GAME_NAME = "ZalsaRioTutorial";
		private readonly String NET_MESSAGE_RETRY = "You are unable to connect or may have been disconnected. Please try again.";

		public NetworkingUser netUserService;
		public NetworkingStorage netStorageService;
		public NetworkingSocial netSocialService;
		public NetworkingSession netSessionService;
		public NetworkingAchievement netAchievementService;
		public NetworkingPushNotification netPushNotificationService;
		public NetworkingUpload netUploadService;
		public NetworkingBackend netBackendService;

		[Inject] public NetworkingMessageSignal networkingMessageSignal { get; set; }
		[Inject] public IPlayeraAchievementsManager apm { get; set; }

		public event NetworkingHandler OnNetworkingSessionNotFound;
		public event NetworkingHandler OnNetworkingSessionFound;
		public event NetworkingHandler OnNetworkingAskLoginType;
		public event NetworkingHandler OnNetworkingAskLogin;
		public event NetworkingHandler OnNetworkingFBLoginCancelled;
		public event NetworkingHandler OnNetworkingNetPlayerInfoSaved;
		public event NetworkingHandler OnNetworkingNetPlayerInfoLoaded;
		public event NetworkingHandler OnNetworkingInitialized;
		public event NetworkingHandler OnNetworkingDisconnecting;
		public event NetworkingHandler OnNetworkingDisconnected;
		public event NetworkingHandler OnNetworkingApp42FBLinked;
		public event NetworkingHandler OnNetworkingDataTransferFinished;
		public event NetworkingHandler OnNetworkingPlayerNameUpdated;
		public event NetworkingHandlerRes OnNetworkingError;
		public event NetworkingHandlerRes OnNetworkingAskUsername;
		public event NetworkingHandlerRes OnNetworkingApp42FBLinkError;
		public event NetworkingHandlerRes OnNetworkingDataTransferError;

		public NetworkingOnlineTicker onlineTicker { get; set; }
		public CCNetPlayerInfo oldLoginPlayerInfo { get; set; }
		public List<IFriendQuestProgress> friendQuestProgress { get; set; }
		public bool friendUpdateComplete { get; set; }
		public User user { get; set; }
		public NetworkingFacebook netFacebookInstance { get; set; }
		public bool isUserFBLinked { get; set; }
		public bool useFB { get; set; }
		public bool useApp42TestApp { get; set; }
		public bool isConnected { get; set; }
		public bool isBusy { get; set; }
		public bool isUpdating { get; set; }
		public bool isLoading { get; set; }
		public bool isConnecting { get; set; }
		public DateTime currentDate { get { return DateTime.Now; } }
		public DateTime lastLoginDate { get; set; }
		public string editUserName { get; set; }
		public bool isUpdatingGameData { get; set; }
		public bool loggingInFirstTimeAsGuest { get; set; }
		public bool loggingInFirstTimeUser { get; set; }

		private string sessionId = string.Empty;
		private string transferCode = string.Empty;
		private CCNetPlayerInfo netPlayerInfo;

		public Networking ()
		{
			friendQuestProgress = new List<IFriendQuestProgress> ();
			editUserName = string.Empty;
		}

		// checks whether the device reaches the internet
		public static void CheckInternetConnection (Action<bool> callback)
		{
			callback (Application.internetReachability != NetworkReachability.NotReachable);
		}

		public void ResetNetErrorDelegate ()
		{
			OnNetworkingError = null;
		}

		#region start
		public void OnAwake ()
		{
			PreLoginInitializeApp42 ();
		}

		public void OnStart ()
		{
			isConnecting = true;
			if (PlayerPrefs.GetInt ("isGuest") == 1) {
				LoginAsGuest ();
			} else if (PlayerPrefs.HasKey ("SessionId") && PlayerPrefs.HasKey ("LoggedInUser")) {
				GetSession ();
			} else if (useFB && PlayerPrefs.GetInt ("isGuest") == 2) {
				netFacebookInstance.Login ();
			} else {
				AskLogin ();
			}
		}

		public void PreLoginInitializeApp42 ()
		{
			if (netUserService != null)
				return;
			ServiceAPI serviceAPI = useApp42TestApp ? new ServiceAPI (TEST_API_KEY, TEST_SECRET_KEY) : new ServiceAPI (API_KEY, SECRET_KEY);
			netUserService = new NetworkingUser (serviceAPI);
			netStorageService = new NetworkingStorage (serviceAPI);
			netSocialService = new NetworkingSocial (serviceAPI);
			netSessionService = new NetworkingSession (serviceAPI);
			netAchievementService = new NetworkingAchievement (serviceAPI);
			netPushNotificationService = new NetworkingPushNotification (serviceAPI);
			netUploadService = new NetworkingUpload (serviceAPI);
			netBackendService = new NetworkingBackend (serviceAPI);
			netFacebookInstance = Singleton<NetworkingFacebook>.Instance;
			netFacebookInstance.OnFBLoggedIn += HandleOnFBLoggedIn;
			netFacebookInstance.OnFBLoginCancelled += HandleOnFBLoginCancelled;
		}

		private void AskLogin ()
		{
			isConnecting = false;
			if (OnNetworkingAskLogin != null)
				OnNetworkingAskLogin ();
			if (OnNetworkingAskLoginType != null)
				OnNetworkingAskLoginType ();
		}

		public void GetSession ()
		{
			string userName = PlayerPrefs.GetString ("LoggedInUser");
			NetworkingSessionCallback cb = new NetworkingSessionCallback ();
			cb.OnNetworkingSessionFinished += (result, data) => {
				if (data is Session && ((Session)data).GetSessionId () == PlayerPrefs.GetString ("SessionId")) {
					if (OnNetworkingSessionFound != null)
						OnNetworkingSessionFound ();
					User restored = new User ();
					restored.userName = userName;
					OnUserLoggedIn (restored, ((Session)data).GetSessionId ());
				} else {
					PlayerPrefs.DeleteKey ("SessionId");
					PlayerPrefs.DeleteKey ("LoggedInUser");
					if (OnNetworkingSessionNotFound != null)
						OnNetworkingSessionNotFound ();
					AskLogin ();
				}
			};
			netSessionService.GetSession (userName, cb);
		}
		#endregion

		#region login
		public void LoginAsGuest ()
		{
			staticIsGuest = true;
			isConnected = false;
			string key = GuestData.GuestDataPrefix + "userNeym";
			if (!ObscuredPrefs.HasKey (key))
				ObscuredPrefs.SetString (key, GuestData.GuestDataPrefix + Guid.NewGuid ().ToString ("N").Substring (0, 8));
			user = new User ();
			user.userName = ObscuredPrefs.GetString (key);
			PlayerPrefs.SetInt ("isGuest", 1);
			isConnecting = false;
			if (OnNetworkingInitialized != null)
				OnNetworkingInitialized ();
		}

		public void LoginFirstTimeAsGuest ()
		{
			loggingInFirstTimeAsGuest = true;
			LoginAsGuest ();
		}

		public void LoginFirstTimeUser ()
		{
			loggingInFirstTimeUser = true;
			isConnecting = false;
			AskUserNameExt (0, null);
		}

		// a new name is created; a name already created from this device signs in; another's name is taken (3)
		public void LoginUsername (string userName)
		{
			PreLoginInitializeApp42 ();
			editUserName = userName;
			isConnecting = true;
			string password = SystemInfo.deviceUniqueIdentifier;
			NetworkingUserCallback createCallback = new NetworkingUserCallback ();
			createCallback.OnNetworkingUserFinished += (result, data) => Authenticate (userName, password, (authResult, authData) => AskUserNameExt (3, authData));
			netUserService.CreateUser (userName, password, userName + "@critters.zalsario", createCallback);
		}

		private void Authenticate (string userName, string password, NetworkingUserCallback.ResultHandler onFailed)
		{
			NetworkingUserCallback cb = new NetworkingUserCallback ();
			cb.OnNetworkingUserFinished += (result, data) => {
				if (data is User) {
					OnUserLoggedIn ((User)data, ((User)data).GetSessionId ());
				} else {
					isConnecting = false;
					onFailed (result, data);
				}
			};
			netUserService.AuthenticateUser (userName, password, cb);
		}

		private void OnUserLoggedIn (User loggedInUser, string newSessionId)
		{
			user = loggedInUser;
			staticIsGuest = false;
			isConnected = true;
			isConnecting = false;
			sessionId = newSessionId ?? string.Empty;
			netUserService.SetSessionId (sessionId);
			netStorageService.SetSessionId (sessionId);
			netSocialService.SetSessionId (sessionId);
			netSessionService.SetSessionId (sessionId);
			netAchievementService.SetSessionId (sessionId);
			netPushNotificationService.SetSessionId (sessionId);
			netUploadService.SetSessionId (sessionId);
			netBackendService.SetSessionId (sessionId);
			PlayerPrefs.SetString ("SessionId", sessionId);
			PlayerPrefs.SetString ("LoggedInUser", user.userName);
			PlayerPrefs.SetInt ("isGuest", useFB ? 2 : 0);
			ObscuredPrefs.SetString ("userNeym", user.userName);
			if (OnNetworkingInitialized != null)
				OnNetworkingInitialized ();
		}

		public void UpdatePlayerName (string newName)
		{
			OnNetworkingInitialized += HandleOnPlayerNameUpdated;
			LoginUsername (newName);
		}

		private void HandleOnPlayerNameUpdated ()
		{
			OnNetworkingInitialized -= HandleOnPlayerNameUpdated;
			if (OnNetworkingPlayerNameUpdated != null)
				OnNetworkingPlayerNameUpdated ();
		}

		public void AskUserNameExt (int resCode, object data)
		{
			OnNetworkingInitialized -= HandleOnFBUserInitialized;
			if (OnNetworkingAskUsername != null)
				OnNetworkingAskUsername (resCode, data);
		}

		// the code given on the other device is that device's password
		public void TransferDataToThisDevice (string username, string transferCode)
		{
			PreLoginInitializeApp42 ();
			this.transferCode = transferCode;
			OnNetworkingInitialized += HandleOnDataTransferred;
			Authenticate (username, transferCode, (result, data) => {
				OnNetworkingInitialized -= HandleOnDataTransferred;
				if (OnNetworkingDataTransferError != null)
					OnNetworkingDataTransferError (1, data);
			});
		}

		private void HandleOnDataTransferred ()
		{
			OnNetworkingInitialized -= HandleOnDataTransferred;
			NetworkingUserCallback cb = new NetworkingUserCallback ();
			cb.OnNetworkingUserFinished += (result, data) => {
				if (OnNetworkingDataTransferFinished != null)
					OnNetworkingDataTransferFinished ();
			};
			netUserService.ChangeUserPassword (user.userName, transferCode, SystemInfo.deviceUniqueIdentifier, cb);
		}

		private void HandleOnFBLoggedIn ()
		{
			OnNetworkingInitialized += HandleOnFBUserInitialized;
			LoginUsername ("fb_" + netFacebookInstance.fbid);
		}

		private void HandleOnFBUserInitialized ()
		{
			OnNetworkingInitialized -= HandleOnFBUserInitialized;
			LinkUserToFacebookAccount ();
		}

		private void HandleOnFBLoginCancelled ()
		{
			isConnecting = false;
			if (OnNetworkingFBLoginCancelled != null)
				OnNetworkingFBLoginCancelled ();
		}

		public void LinkUserToFacebookAccount ()
		{
			NetworkingSocialCallback cb = new NetworkingSocialCallback ();
			cb.OnNetworkingSocialFinished += (result, data) => {
				isUserFBLinked = !(data is Exception);
				if (isUserFBLinked && OnNetworkingApp42FBLinked != null)
					OnNetworkingApp42FBLinked ();
				else if (!isUserFBLinked && OnNetworkingApp42FBLinkError != null)
					OnNetworkingApp42FBLinkError (1, data);
			};
			netSocialService.LinkUserFacebookAccount (user.userName, netFacebookInstance.accessToken, cb);
		}

		public void RemoveFaceBookEvents ()
		{
			if (netFacebookInstance == null)
				return;
			netFacebookInstance.OnFBLoggedIn -= HandleOnFBLoggedIn;
			netFacebookInstance.OnFBLoginCancelled -= HandleOnFBLoginCancelled;
		}

		public void Disconnect (bool alsoLogoutFB)
		{
			if (OnNetworkingDisconnecting != null)
				OnNetworkingDisconnecting ();
			LogoutUser ();
			if (alsoLogoutFB && netFacebookInstance != null)
				netFacebookInstance.Logout ();
			if (OnNetworkingDisconnected != null)
				OnNetworkingDisconnected ();
		}

		public void LogoutUser ()
		{
			if (isConnected) {
				NetworkingUserCallback cb = new NetworkingUserCallback ();
				cb.OnNetworkingUserFinished += (result, data) => Debug.Log ("logged out: " + result);
				netUserService.Logout (sessionId, cb);
			}
			isConnected = false;
			sessionId = string.Empty;
			PlayerPrefs.DeleteKey ("SessionId");
			PlayerPrefs.DeleteKey ("LoggedInUser");
			PlayerPrefs.DeleteKey ("isGuest");
			ObscuredPrefs.DeleteKey ("userNeym");
		}
		#endregion

		#region storage
		// a storage call, retried through the networking message, then OnNetworkingError 7; not found is handed on
		private void CallStorage (Action<NetworkingStorageCallback> call, NetworkingStorageCallback.ResultHandler callback)
		{
			NetworkingStorageCallback cb = new NetworkingStorageCallback ();
			Action<string, object> answer = Retried (() => call (cb), data => data is Exception && !(data is App42NotFoundException), (result, data) => {
				if (callback != null)
					callback (result, data);
			});
			cb.OnNetworkingStorageFinished += (result, data) => answer (result, data);
			call (cb);
		}

		// a custom code call, retried the same way
		private void CallBackend (NetworkingBackend.Service service, JSONClass body, NetworkingBackendCallback.ResultHandler callback)
		{
			NetworkingBackendCallback bc = new NetworkingBackendCallback ();
			Action call = () => netBackendService.RunBackendCode (NetworkingBackend.ServiceNames [(int)service], body, bc);
			Action<string, object> answer = Retried (call, data => data is Exception, (result, data) => callback (result, data));
			bc.OnNetworkingBackendFinished += (result, data) => answer (result, data);
			call ();
		}

		// the answer to a call (busy until then): a failure is tried again after the networking message, twice, then
		// the game restarts; anything else is handed on
		private Action<string, object> Retried (Action call, Func<object, bool> failed, Action<string, object> handOn)
		{
			int retries = 3;
			isBusy = true;
			return (result, data) => {
				if (failed (data) && --retries > 0) {
					if (networkingMessageSignal != null)
						networkingMessageSignal.Dispatch (NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult => call ());
					else
						call ();
					return;
				}
				isBusy = false;
				if (failed (data))
					Restart (data);
				else
					handOn (result, data);
			};
		}

		// the last failure: the player is told, then the game restarts (OnNetworkingError 7)
		private void Restart (object data)
		{
			NetworkingMessageHandler restart = subResult => {
				RemoveFaceBookEvents ();
				if (OnNetworkingError != null)
					OnNetworkingError (7, data);
			};
			if (networkingMessageSignal != null)
				networkingMessageSignal.Dispatch (NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, restart);
			else
				restart (false);
		}

		private JSONClass UserBody (string username)
		{
			JSONClass body = new JSONClass ();
			body.Add ("username", username);
			return body;
		}

		public void GetPlayer (string playerName, NetworkingBackendCallback.ResultHandler callback)
		{
			isLoading = true;
			CallStorage (cb => netStorageService.FindDocumentByKeyValue (GameCollections.Player, "playerName", playerName, cb), (result, data) => {
				isLoading = false;
				callback (result, data);
			});
		}

		public void CreateNewPlayer (string username, string fbEmail, NetworkingBackendCallback.ResultHandler callback)
		{
			JSONClass body = UserBody (username);
			body.Add ("fbEmail", fbEmail);
			// the created player is also the cache InitialNetworkCommand.OnCreateNewPlayer reads, and only that: once read it
			// is dropped, so CheckCachedPlayer keeps the starter items OnCreateNewPlayer adds (the next save caches the player)
			CallBackend (NetworkingBackend.Service.CreateNewPlayer, body, (result, data) => {
				ObscuredPrefs.SetString (SEC_PLAYER_PREFS_PLAYER, new StorageResponseBuilder ().BuildResponse ((string)((JObject)data) ["resp_storage"]).GetJsonDocList () [0].jsonDoc);
				callback (result, data);
				ObscuredPrefs.DeleteKey (SEC_PLAYER_PREFS_PLAYER);
			});
		}

		public void UpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback)
		{
			UpdatePlayer (player, callback, false);
		}

		public void UpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback, bool needCover)
		{
			ForceUpdatePlayer (player, callback, needCover);
		}

		public void ForceUpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback)
		{
			ForceUpdatePlayer (player, callback, false);
		}

		public void ForceUpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback, bool needCover)
		{
			if (staticIsGuest || !isConnected) {
				if (staticIsGuest)
					UpdateGuestPlayer (player);
				if (callback != null)
					callback (string.Empty, null);
				return;
			}
			string json = JsonFx.Json.JsonWriter.Serialize (player);
			ObscuredPrefs.SetString (SEC_PLAYER_PREFS_PLAYER, json);
			isUpdating = true;
			CallStorage (cb => netStorageService.SaveOrUpdateDocumentByKeyValue (GameCollections.Player, "playerName", player.playerName, json, cb), (result, data) => {
				isUpdating = false;
				if (callback != null)
					callback (result, data);
			});
		}

		public void UpdateGuestPlayer (IPlayer player)
		{
			PlayerPrefs.SetString (GuestData.GuestDataPrefix + "player", JsonFx.Json.JsonWriter.Serialize (player));
			PlayerPrefs.Save ();
		}

		public void GetGuestPlayer (IPlayer player)
		{
			player.ClonePlayer (JsonFx.Json.JsonReader.Deserialize<Player> (PlayerPrefs.GetString (GuestData.GuestDataPrefix + "player")));
		}

		// reads the net player info, keeps the one of the last login and stamps this login
		public void GetNetPlayerInfo (NetworkingStorageCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.FindDocumentByKeyValue (GameCollections.PlayerNetInfo, "username", user.userName, cb), (result, data) => {
				CCNetPlayerInfo info = new CCNetPlayerInfo ();
				if (data is Storage) {
					string doc = ((Storage)data).GetJsonDocList () [0].jsonDoc;
					info = JsonFx.Json.JsonReader.Deserialize<CCNetPlayerInfo> (doc);
					if (oldLoginPlayerInfo == null) {
						oldLoginPlayerInfo = JsonFx.Json.JsonReader.Deserialize<CCNetPlayerInfo> (doc);
						lastLoginDate = Utilities.ConvertUTCTimeStampToUTCDateTime (Convert.ToInt64 (info.timeStampLastLogin)).ToLocalTime ();
					}
				} else {
					info.timeStampLastAPSave = info.timeStampLastPPSave = info.timeStampLastSave = Utilities.GetUTCTimeStampNow ().ToString ();
				}
				info.timeStampLastLogin = Utilities.GetUTCTimeStampNow ().ToString ();
				netPlayerInfo = info;
				SaveNetPlayerInfo (info, (saveResult, saveData) => {
					if (OnNetworkingNetPlayerInfoLoaded != null)
						OnNetworkingNetPlayerInfoLoaded ();
					callback (saveResult, saveData);
				});
			});
		}

		public void SaveNetPlayerInfo ()
		{
			CCNetPlayerInfo info = netPlayerInfo ?? new CCNetPlayerInfo ();
			info.timeStampLastSave = Utilities.GetUTCTimeStampNow ().ToString ();
			SaveNetPlayerInfo (info, (result, data) => {
				if (OnNetworkingNetPlayerInfoSaved != null)
					OnNetworkingNetPlayerInfoSaved ();
			});
		}

		private void SaveNetPlayerInfo (CCNetPlayerInfo info, NetworkingStorageCallback.ResultHandler callback)
		{
			info.username = user.userName;
			info.fbid = netFacebookInstance != null ? netFacebookInstance.fbid : string.Empty;
			CallStorage (cb => netStorageService.SaveOrUpdateDocumentByKeyValue (GameCollections.PlayerNetInfo, "username", user.userName, JsonFx.Json.JsonWriter.Serialize (info), cb), callback);
		}

		public void GetPlayerEventData (string playerName, NetworkingBackendCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.FindDocumentByKeyValue ("PlayerEventData", "playerName", playerName, cb), (result, data) => callback (result, data));
		}

		public void UpdatePlayerEventData (IModelPlayerEventData playerEventData, NetworkingStorageCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.SaveOrUpdateDocumentByKeyValue ("PlayerEventData", "playerName", playerEventData.playerName, JsonFx.Json.JsonWriter.Serialize (playerEventData), cb), callback);
		}

		public void LoadGameEvents (NetworkingStorageCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.FindAllDocuments ("GameEvents", cb), callback);
		}

		public void UpdatePlayerAchievements (IPlayer player, NetworkingStorageCallback.ResultHandler callback)
		{
			AchievementItemForSreialization achievements = new AchievementItemForSreialization ();
			achievements.CopyFromPlayerAchievementManager (apm);
			achievements.playerName = player.playerName;
			string json = JsonFx.Json.JsonWriter.Serialize (achievements);
			ObscuredPrefs.SetString (SEC_PLAYER_PREFS_ACHIEVEMENTS, json);
			if (!isConnected) {
				callback (string.Empty, null);
				return;
			}
			CallStorage (cb => netStorageService.SaveOrUpdateDocumentByKeyValue (GameCollections.PlayerAchievements, "playerName", player.playerName, json, cb), callback);
		}

		// the stored achievements become the cache the game validates against; a player with none starts from the list
		public void LoadPlayerAchievementsStorage (IPlayer player, NetworkingStorageCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.FindDocumentByKeyValue (GameCollections.PlayerAchievements, "playerName", player.playerName, cb), (result, data) => {
				if (data is Storage)
					ObscuredPrefs.SetString (SEC_PLAYER_PREFS_ACHIEVEMENTS, ((Storage)data).GetJsonDocList () [0].jsonDoc);
				else
					apm.SetInitialAchievementsStorage ();
				callback (result, data);
			});
		}

		public void GetFriendFromFBID (string friendName, string friendFbid, NetworkingStorageCallback.ResultHandler callback)
		{
			CallStorage (cb => netStorageService.FindDocumentByKeyValue (GameCollections.PlayerNetInfo, "fbid", friendFbid, cb), callback);
		}

		public void CheckClientVersion (System.Action callback)
		{
			CallStorage (cb => netStorageService.FindDocumentByKeyValue (GameCollections.Admin, "dataContent", "clientver", cb), (result, data) => {
				if (data is Storage && MainBootstrap.mainBootStrap != null) {
					string version = (string)JObject.Parse (((Storage)data).GetJsonDocList () [0].jsonDoc) ["version"];
					if (!string.IsNullOrEmpty (version) && version != MainBootstrap.mainBootStrap.buildVersion && networkingMessageSignal != null) {
						networkingMessageSignal.Dispatch ("A new version of the game is available. Please update to continue playing.", NETWORKING_MESSAGE_TYPE.OK, res => Utilities.UpdateGame (UpdateURL));
						return;
					}
				}
				callback ();
			});
		}

		public void UpdateGameData ()
		{
			isUpdatingGameData = true;
			CheckClientVersion (() => isUpdatingGameData = false);
		}

		public NetworkingBackend GetNetworkingBackEnd ()
		{
			return netBackendService;
		}

		public NetworkingStorage GetNetworkingStorage ()
		{
			return netStorageService;
		}

		public NetworkingHandlerRes GetOnNetworkingError ()
		{
			return OnNetworkingError;
		}
		#endregion

		#region custom code
		public void ReduceAP (string username, int apReduction, NetworkingBackendCallback.ResultHandler callback)
		{
			JSONClass body = UserBody (username);
			body.Add ("ap", apReduction.ToString ());
			CallBackend (NetworkingBackend.Service.ReduceAP, body, callback);
		}

		public void ReducePP (string username, int ppReduction, NetworkingBackendCallback.ResultHandler callback)
		{
			JSONClass body = UserBody (username);
			body.Add ("pp", ppReduction.ToString ());
			CallBackend (NetworkingBackend.Service.ReducePP, body, callback);
		}

		// answers the new critter's type, or "" when the server made none
		public void CreateNewCritterFromToken (IPlayer player, int tokenRarity, NetworkingBackendCallback.ResultHandler callback)
		{
			JSONClass body = UserBody (player.playerName);
			body.Add ("token", tokenRarity.ToString ());
			CallBackend (NetworkingBackend.Service.CreateNewCritterFromToken, body, (result, data) => callback (result, (string)((JObject)data) ["resp_critter"] ?? string.Empty));
		}

		public void GetServerTime (NetworkingBackendCallback.ResultHandler callback)
		{
			if (!isConnected) {
				NetworkingOnlineTicker.runningServerTime = Utilities.GetUTCTimeStampNow ();
				callback (string.Empty, NetworkingOnlineTicker.runningServerTime);
				return;
			}
			CallBackend (NetworkingBackend.Service.GetServerTime, new JSONClass (), (result, data) => {
				long serverTime = Convert.ToInt64 ((string)((JObject)data) ["resp_servertime"]);
				NetworkingOnlineTicker.runningServerTime = serverTime;
				callback (result, serverTime);
			});
		}
		#endregion

		#region achievements
		public void LoadUserAchievements (System.Action callback)
		{
			callback ();
		}

		public void GetUserAchievements (NetworkingAchievementCallback.ResultHandler successCallback, NetworkingAchievementCallback.ResultHandler failedCallback)
		{
			NetworkingAchievementCallback cb = new NetworkingAchievementCallback ();
			cb.OnNetworkingAchievementSuccess += successCallback;
			cb.OnNetworkingAchievementFailed += failedCallback;
			netAchievementService.GetAllAchievementsForUserInGame (user.userName, GAME_NAME, cb);
		}

		public void EarnAchievement (string achievementName, string gameName)
		{
			if (!isConnected)
				return;
			NetworkingAchievementCallback cb = new NetworkingAchievementCallback ();
			cb.OnNetworkingAchievementSuccess += (result, data) => Debug.Log ("achievement earned: " + achievementName);
			cb.OnNetworkingAchievementFailed += (result, data) => Debug.Log ("achievement " + achievementName + " not earned: " + result);
			netAchievementService.EarnAchievement (user.userName, achievementName, gameName, achievementName, cb);
		}
		#endregion

		#region facebook
		private NetworkingSocialCallback LoggedSocialCallback ()
		{
			NetworkingSocialCallback cb = new NetworkingSocialCallback ();
			cb.OnNetworkingSocialFinished += (result, data) => Debug.Log ("facebook: " + result);
			return cb;
		}

		public void ShareOnFacebook (string status)
		{
			netSocialService.shareFacebookStatus (netFacebookInstance.accessToken, LoggedSocialCallback (), status);
		}

		public void PublishOnFacebook (string message)
		{
			netSocialService.publishFacebookStream (netFacebookInstance.accessToken, string.Empty, string.Empty, message, LoggedSocialCallback ());
		}

		public void LinkMessageOnFacebook (string message)
		{
			netSocialService.linkFacebookPost (netFacebookInstance.accessToken, UpdateURL, message, LoggedSocialCallback ());
		}

		public void LinkMessageOnFacebookWithPic (string title, string playerMessage, string postDescription, string picUrl = "http://cdn.shephertz.com/repository/files/e11fb5c0af5ec815564637b3988389aae44201e1b117243d4dce28422a6e3f14/831e731e2bda1845cd9c4bdb72cae8dfaecd12fc/bavjairiki.png")
		{
			netSocialService.linkFacebookPost (netFacebookInstance.accessToken, UpdateURL, playerMessage, picUrl, title, postDescription, LoggedSocialCallback ());
		}

		public void GetUserAvatar (string playerName, NetworkingAvatarCallback.ResultHandler callback)
		{
			NetworkingUploadCallback cb = new NetworkingUploadCallback ();
			cb.OnNetworkingUploadFinished += (result, data) => callback (result, data);
			netUploadService.GetFileByUser ("avatar", playerName, cb);
		}
		#endregion

		#region notifications, ticker, asset bundles
		public void StoreDeviceToken ()
		{
			netPushNotificationService.storeDeviceToken (user.userName, new NetworkingPushNotificationCallback ());
		}

		public void StoreDeviceTokenToChannel ()
		{
			netPushNotificationService.subscribeToChannel (GAME_NAME, user.userName, new NetworkingPushNotificationCallback ());
		}

		public void SendLocalScheduledNotification (string message, DateTime dateTime)
		{
			SendLocalScheduledNotificationAfterSeconds (message, (int)(dateTime - DateTime.Now).TotalSeconds);
		}

		public void SendLocalScheduledNotificationAfterSeconds (string message, int secsWait)
		{
			if (secsWait > 0)
				SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("Critters", message, secsWait);
		}

		public void CreateOnlineTicker ()
		{
			GameObject tickerGO = new GameObject ("_network_online_ticker");
			GameObject.DontDestroyOnLoad (tickerGO);
			onlineTicker = tickerGO.AddComponent<NetworkingOnlineTicker> ();
			onlineTicker.networkingInstance = this;
		}

		public void OnUpdatedAssetBundles ()
		{
			isUpdating = false;
		}

		// finds where the bundle is served from (our uploads), else keeps its url (also when App42 wasn't set up)
		public IEnumerator UpdateAssetBundle (string url, MonoBehaviour mbRef, uint currentCRC)
		{
			AssetBundleManager.lastABUrlLoaded = url;
			if (netUploadService == null)
				yield break;
			bool done = false;
			NetworkingUploadCallback cb = new NetworkingUploadCallback ();
			cb.OnNetworkingUploadFinished += (result, data) => {
				AssetBundleManager.lastABUrlLoaded = data is Upload ? ((Upload)data).GetFileList () [0].GetUrl () : url;
				done = true;
			};
			netUploadService.GetFileByName (Path.GetFileName (url), cb);
			while (!done)
				yield return null;
		}

		public IEnumerator UpdateAssetBundleForPublishers (string url, MonoBehaviour mbRef, uint currentCRC)
		{
			AssetBundleManager.lastABUrlLoaded = url;
			yield break;
		}
		#endregion
	}
}
