using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using com.shephertz.app42.paas.sdk.csharp.user;
using AssemblyCSharp;

namespace zalsario {
	/// <summary>
	/// Most calls return void and report back through callbacks or the events below, not through
	/// return values.
	/// </summary>
	public interface INetworking
	{
		// ********************************** events ************************************** //
		event NetworkingHandler OnNetworkingSessionNotFound;
		event NetworkingHandler OnNetworkingSessionFound;
		event NetworkingHandler OnNetworkingAskLoginType;
		event NetworkingHandler OnNetworkingAskLogin;
		event NetworkingHandler OnNetworkingFBLoginCancelled;
		event NetworkingHandler OnNetworkingNetPlayerInfoSaved;
		event NetworkingHandler OnNetworkingNetPlayerInfoLoaded;
		event NetworkingHandler OnNetworkingInitialized;
		event NetworkingHandler OnNetworkingDisconnecting;
		event NetworkingHandler OnNetworkingDisconnected;
		event NetworkingHandler OnNetworkingApp42FBLinked;
		event NetworkingHandler OnNetworkingDataTransferFinished;
		event NetworkingHandler OnNetworkingPlayerNameUpdated;
		/// <summary>
		/// These events carry a result, while those above use the plain handler.
		/// </summary>
		event NetworkingHandlerRes OnNetworkingError;
		event NetworkingHandlerRes OnNetworkingAskUsername;
		event NetworkingHandlerRes OnNetworkingApp42FBLinkError;	
		event NetworkingHandlerRes OnNetworkingDataTransferError;
		// ********************************** events ************************************** //


		// Properties
		NetworkingOnlineTicker onlineTicker { get; set; }
		CCNetPlayerInfo oldLoginPlayerInfo { get; set; }
		List<IFriendQuestProgress> friendQuestProgress { get; set; }
		bool friendUpdateComplete { get; set; }

		User user {get;set;}
		NetworkingFacebook netFacebookInstance{ get;set; }
		
		bool isUserFBLinked { get; set;} // is the user linked to a facebook account
		bool useFB { get; set; } // are we using FB to login? (or logging in as a username-only?)
		bool useApp42TestApp { get; set;}
		bool isConnected { get; set; }
		bool isBusy { get; set; }
		bool isUpdating { get; set; }
		bool isLoading { get; set; }
		bool isConnecting { get; set; }
		DateTime currentDate { get; } // only exists as an "empty property"
		DateTime lastLoginDate { get; set; }
		string editUserName{ get;set; } // for updating the player name
		
		bool isUpdatingGameData { get; set; }
		
		bool loggingInFirstTimeAsGuest { get; set; }
		bool loggingInFirstTimeUser { get; set; }
		// Prop End
		
		
		void OnAwake ();
		void OnStart ();
		// Initialize App42
		void PreLoginInitializeApp42 ();
		
		/// <summary>
		/// There is no return value; work continues in the callback.
		/// </summary>
		void CheckClientVersion(System.Action callback);

		// for networking online ticker
		void CreateOnlineTicker ();
		
		// app42 sdk calls
		void CreateNewPlayer (string username, string fbEmail, NetworkingBackendCallback.ResultHandler callback);
		/// <summary>
		/// Guest calls take the IPlayer directly and have no callback.
		/// </summary>
		void GetGuestPlayer (IPlayer player);
		void GetPlayer(string playerName, NetworkingBackendCallback.ResultHandler callback); // debug method to retrieve data

		void GetPlayerEventData(string playerName, NetworkingBackendCallback.ResultHandler callback);

		void UpdateGuestPlayer (IPlayer player);
		/// <summary>
		/// UpdatePlayer and ForceUpdatePlayer each have two overloads, and only the longer ones
		/// take needCover.
		/// </summary>
		void UpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback); // the update app42 method
		void UpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback, bool needCover);
		void ForceUpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback);
		void ForceUpdatePlayer (IPlayer player, NetworkingStorageCallback.ResultHandler callback, bool needCover);
		void UpdatePlayerAchievements (IPlayer player, NetworkingStorageCallback.ResultHandler callback);
		void UpdatePlayerEventData (IModelPlayerEventData playerEventData, NetworkingStorageCallback.ResultHandler callback);

		void CreateNewCritterFromToken(IPlayer player, int tokenRarity, NetworkingBackendCallback.ResultHandler callback);
		void GetNetPlayerInfo (NetworkingStorageCallback.ResultHandler callback);
		
		// loggin methods
		void SaveNetPlayerInfo (); // saves "CCNetPlayerInfo.json" to the phone
		void LoginFirstTimeUser ();
		void LoginFirstTimeAsGuest ();
		void LoginUsername (string userName);
		void LinkUserToFacebookAccount ();
		
		// server-side reduction calls
		void ReduceAP (string username, int apReduction, NetworkingBackendCallback.ResultHandler callback);
		/// <summary>
		/// The amount is an int and the player is identified only by username.
		/// </summary>
		void ReducePP (string username, int ppReduction, NetworkingBackendCallback.ResultHandler callback);

		/// <summary>
		/// There is no callback parameter, so any outcome has to come through events.
		/// </summary>
		void TransferDataToThisDevice(string username, string transferCode);
		
		// Get current server time. (This should be the default method to get current time since it's not hacking prone)
		void GetServerTime (NetworkingBackendCallback.ResultHandler callback);
		
		// Get User Pic
		void GetUserAvatar (string playerName, NetworkingAvatarCallback.ResultHandler callback);
		
		// Disconnect from networking
		void Disconnect (bool alsoLogoutFB);
		
		// get the session of the current user (I believe this assumes a current user for the current application running... may need some more research on this)
		void GetSession ();
		
		void LogoutUser ();
		
		// load any created user achievements - searches through our app42 storage db
		void LoadPlayerAchievementsStorage (IPlayer player, NetworkingStorageCallback.ResultHandler callback);
		
		// user changes his own user name
		void UpdatePlayerName (string newName);
		
		// used only for callback of the user name (which calls a method that takes in 2 parameters)
		void AskUserNameExt (int resCode, object data);

		/// <summary>
		/// These expose the concrete backend, storage and error handler behind this interface.
		/// </summary>
		NetworkingBackend GetNetworkingBackEnd ();
		NetworkingStorage GetNetworkingStorage ();
		NetworkingHandlerRes GetOnNetworkingError ();
		
		// remove facebook networking functions
		void RemoveFaceBookEvents ();

		// get a user based on his fb name
		void GetFriendFromFBID (string friendName, string friendFbid, NetworkingStorageCallback.ResultHandler callback);

		// ********************************** FB Related ************************************** //
		void ShareOnFacebook (string status);
		void PublishOnFacebook (string message);
		void LinkMessageOnFacebook (string message);
		/// <summary>
		/// The default picUrl is a compile-time constant baked into every caller, so changing it
		/// requires rebuilding those callers.
		/// </summary>
		void LinkMessageOnFacebookWithPic (string title, string playerMessage, string postDescription, string picUrl = "http://cdn.shephertz.com/repository/files/e11fb5c0af5ec815564637b3988389aae44201e1b117243d4dce28422a6e3f14/831e731e2bda1845cd9c4bdb72cae8dfaecd12fc/bavjairiki.png");
		// ********************************** FB Related ************************************** //
		
		// ********************************** achievements ************************************** //
		// Loads local json file for achievement requirements
		void LoadUserAchievements (System.Action callback);

		// Gets a list of user's earned achievements at app42
		void GetUserAchievements (NetworkingAchievementCallback.ResultHandler successCallback, NetworkingAchievementCallback.ResultHandler failedCallback);
		
		// Earns an achievements
		void EarnAchievement (string achievementName, string gameName);
		// ********************************** achievements ************************************** //
		
		// Update the game version
		void UpdateGameData();
		
		// ********************************** ping/data sharing ************************************** //
		
		// Remote Notifications
		void StoreDeviceToken();
		void StoreDeviceTokenToChannel();
		/// <summary>
		/// A notification can be scheduled at a DateTime or after a delay.
		/// </summary>
		void SendLocalScheduledNotification(string message, DateTime dateTime);
		/// <summary>
		/// secsWait is an int, so the delay tops out at 2,147,483,647 seconds, about 68 years.
		/// </summary>
		void SendLocalScheduledNotificationAfterSeconds(string message, int secsWait);
		
		void OnUpdatedAssetBundles();
		/// <summary>
		/// These return IEnumerator, so they are started as Unity coroutines instead of being
		/// called for a result.
		/// </summary>
		IEnumerator UpdateAssetBundle(string url, MonoBehaviour mbRef, uint currentCRC);
		IEnumerator UpdateAssetBundleForPublishers (string url, MonoBehaviour mbRef, uint currentCRC);

		// ********************************** ping/data sharing ************************************** //
		
		void LoadGameEvents (NetworkingStorageCallback.ResultHandler callback);

		void LoginAsGuest ();
	}
}
