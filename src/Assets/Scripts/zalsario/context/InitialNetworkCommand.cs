/*
 * Drives startup networking and player loading. Execute wires the networking service, shows a
 * full-screen preloader and starts the service; everything after that runs from networking events
 * and callbacks. Login and username requests open their UI prefabs and hide the preloader. On
 * initialisation, a signed-in user's player is fetched from the server or created there, and a
 * guest player is loaded from or created in local prefs. Both paths end in ValidatePlayer; when
 * connected, the chain then goes through achievement loading and merging to the main menu signal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;

using CodeStage.AntiCheat.ObscuredTypes;

using SimpleJSON;

using AssemblyCSharp;

namespace zalsario
{
	public class InitialNetworkCommand : Command {
        
		#region INJECTIONS
		[Inject] public IPlayer player1 { get; set; }
		[Inject("Networking")] public INetworking networking { get; set; }

		[Inject] public PlayerDataUpdatedSignal playerDataUpdated{ get; set; }
		[Inject] public bool contextUseFB{ get; set; }
		[Inject] public UnloadPreloaderSignal unloadPreloader{ get; set; }
		[Inject] public LoadPreloaderSignal loadPreloader{ get; set; }
		[Inject] public OnShowTermsPageSignal showTerms{ get; set; }

        [Inject] public IPlayeraAchievementsManager apm { get; set; }
        [Inject] public IGameSettingsModel gamesettings { get; set; }
        [Inject] public NetworkingMessageSignal networkingMessageSignal { get; set; }
        [Inject] public StartMainMenuSignal startMainMenuSignal { get; set; }

        [Inject] public IRoutineRunner rr{ get; set; }
		[Inject] public ValidateTutorialSignal validateTutorialSignal{ get; set; }
		#endregion

        
		/// <summary>
		/// Set when a cached player with the same name replaced the loaded data; being static it
		/// outlives this command and is never cleared here.
		/// </summary>
		public static bool playerLoadedFromCache = false;

		#region CONTRUCTOR/COMMANDING
		public override void Execute () 
		{
			networking.useFB = contextUseFB;
			networking.OnAwake ();
			// Handlers are attached before OnStart so events raised while networking starts are
			// not missed.
			CreateNetworkingEventHandlers ();
			loadPreloader.Dispatch ("noText", PRELOADER_TYPE.WHOLE_SCREEN);
			networking.OnStart ();
		}
		#endregion

		#region EVENTHANDLING
		private void CreateNetworkingEventHandlers()
		{
			networking.OnNetworkingInitialized += HandleOnNetworkingInitialized;
			networking.OnNetworkingDisconnecting += HandleOnNetworkingDisconnecting;
			networking.OnNetworkingAskLogin += HandleOnNetworkingAskLogin;
			networking.OnNetworkingAskUsername += HandleOnNetworkingAskUsername;
		}

		private void HandleOnNetworkingAskUsername (int resCode, object data)
		{
			// Any response code other than 3 also shows the terms page before the username prompt.
			if(resCode != 3){
				showTerms.Dispatch(true);
			}
			GameObject GO = Resources.Load<GameObject>("Networking/ui_login_username_ngui");
			GameObject.Instantiate(GO);
			unloadPreloader.Dispatch();
		}

		private void HandleOnNetworkingAskLogin ()
		{
            Debug.Log("ASK LOGIN");
            // Removing the handler first means the login prompt is created at most once for this
            // subscription.
            networking.OnNetworkingAskLogin -= HandleOnNetworkingAskLogin;
			GameObject GO = Resources.Load<GameObject>("Networking/ui_login_ngui");
			GameObject.Instantiate(GO);
			unloadPreloader.Dispatch();
		}

		private void LoadLoginObj(){

		}

        private void HandleOnNetworkingInitialized()
        {			
			// Runs as a coroutine on the routine runner so the guest setup can be awaited with
			// yield.
			rr.StartCoroutine (HandleOnNetworkingInitializedInOrder ());
		}

		private IEnumerator HandleOnNetworkingInitializedInOrder(){
			// Both handlers are detached so a later initialisation or username request does not
			// rerun this flow.
			networking.OnNetworkingAskUsername -= HandleOnNetworkingAskUsername;
			networking.OnNetworkingInitialized -= HandleOnNetworkingInitialized;

			if( !Networking.staticIsGuest ) {
				OnGetAvatar(null,null);
			}
			else {
				if( PlayerPrefs.HasKey( GuestData.GuestDataPrefix+"player" ) ){
					Debug.Log("loading local guest player");
					networking.GetGuestPlayer( player1 );
				}
				else {
					Debug.Log("creating new local guest player");
					yield return rr.StartCoroutine(SetupGuestPlayer() );
				}

				// Action points are recomputed by GuestData before validation, so the validated
				// and saved guest carries the updated value.
				player1.actionPoints = GuestData.UpdateGuestPlayerAP( player1 );
				ValidatePlayer();
				playerDataUpdated.Dispatch();
				networking.isConnecting = false;
			}
		}

		private void OnGetAvatar(string result, object data)
		{
			// Connected is marked before GetPlayer so that ValidatePlayer, reached later through
			// the callbacks, saves online; isConnecting is cleared right after GetPlayer returns,
			// without waiting for OnGetPlayer.
			networking.isConnected = true;
        	networking.GetPlayer(networking.user.userName, OnGetPlayer);
			networking.isConnecting = false;
		}

		/// <summary>
		/// Fills a fresh guest with starting values: full action points, 9 gems, 1000 coins, the
		/// initial stable size, no critters or quests, and 10 asparagus as the only item. The final
		/// yield resumes the caller one frame later.
		/// </summary>
		protected IEnumerator SetupGuestPlayer(){
			
			player1.playerName = networking.user.userName;
			player1.fbEmail = string.Empty;
			player1.actionPoints = Player.MAX_AP;
			player1.gems = 9;
			player1.coins = 1000;
			player1.stableSize = Player.INITIAL_STABLE_SIZE;
			player1.playerItems = new string[][]{};
			player1.AddItem("food", FoodLookup.GetFoodIdByName("asparagus").ToString(), "10");
			player1.questProgress = new int[][]{};
			player1.critters = new Critter[]{};
			player1.activeCritterIndex = -1;
			player1.critterBattleSize = 0;
			player1.eloRating = 0;
			yield return null;
		}

		private void OnGetPlayer(string result, object resData)
		{
			// A null result or App42NotFoundException creates a new player on the server;
			// otherwise the first stored document is deserialised and cloned into the injected
			// player. Both paths first fetch and apply the server save timing.
			if (resData is App42NotFoundException || resData == null)
			{
				networking.GetNetPlayerInfo(
					(innerResult, innerData)=>{
						UpdateCommonHubWithNetPlayerInfoData(innerResult,innerData);
						networking.CreateNewPlayer(networking.user.userName, "-1", OnCreateNewPlayer);					
					});
			}
			else
			{
				networking.GetNetPlayerInfo(
					(innerResult, innerData)=>{
						UpdateCommonHubWithNetPlayerInfoData(innerResult,innerData);

						Storage storage = (Storage)resData;

						IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();

						String jsonDoc = jsonDocList[0].jsonDoc;

						IPlayer ipl = JsonFx.Json.JsonReader.Deserialize<Player>(jsonDoc);
						player1.ClonePlayer(ipl);

						networking.GetPlayerEventData(player1.playerName, OnGetPlayerEventData);
					});
			}
		}

		private void OnGetPlayerEventData(string result, object resData)
		{			
			ValidatePlayer();
		}

		/// <summary>
		/// Requires data to be a Storage holding at least one document. The delta is last save
		/// minus last AP save; for example, 1500 and 1200 give 300, which is stored statically for
		/// the common hub.
		/// </summary>
		private void UpdateCommonHubWithNetPlayerInfoData(string result, object data){
			IList<Storage.JSONDocument> jsonDocList = ((Storage)data).GetJsonDocList();

			String jsonDoc = ((Storage)data).GetJsonDocList()[0].jsonDoc;

			CCNetPlayerInfo ipl = JsonFx.Json.JsonReader.Deserialize<CCNetPlayerInfo>(jsonDoc);

			CommonHubMediator.serverAPSaveDeltaTime = Convert.ToInt64(ipl.timeStampLastSave) - Convert.ToInt64(ipl.timeStampLastAPSave);
		}

		private void OnCreateNewPlayer(string result, object data)
		{		
			// With caching enabled, the new player is read back from the obscured prefs cache;
			// otherwise it comes from the first document in the response's "resp_storage" field. A
			// SystemException, such as a bad cast or an empty list, is logged and the player is
			// requested again, which re-enters OnGetPlayer.
			try{
				IPlayer ipl = new Player();

				if(LoadMainContextNewCommand.IsCachingEnabled()){
					if(ObscuredPrefs.HasKey (Networking.SEC_PLAYER_PREFS_PLAYER)){
						ipl = JsonFx.Json.JsonReader.Deserialize<Player>(ObscuredPrefs.GetString(Networking.SEC_PLAYER_PREFS_PLAYER));
					} else {
						throw new Exception("cached player should not be null here");
					}
				} else {
					
					JObject obj = (JObject)data;
					String strResponse = (String)obj["resp_storage"];	
					Storage storage = new StorageResponseBuilder().BuildResponse(strResponse);
					
					String playerJson = storage.GetJsonDocList()[0].jsonDoc;		
					ipl = JsonFx.Json.JsonReader.Deserialize<Player>(playerJson);
				}
				
				// Every newly created player receives 10 asparagus before being cloned into the
				// injected player.
				ipl.AddItem("food", FoodLookup.GetFoodIdByName("asparagus").ToString(), "10");					
				player1.ClonePlayer(ipl);
				
				networking.GetPlayerEventData( player1.playerName, OnGetPlayerEventData);
			} catch (SystemException se) {
				Debug.Log("initialnetworkcommand error: " + se.Message);
				networking.GetPlayer( networking.user.userName, OnGetPlayer );
			}
		}

		private void HandleOnNetworkingDisconnecting()
		{

		}

		/// <summary>
		/// The cached player is merged first so every validation step runs on the final data, and
		/// the tutorial check follows them. Saving then goes online, with OnValidatePlayerOnline
		/// continuing the chain, or locally for an offline guest; in any other case nothing is
		/// saved.
		/// </summary>
		private void ValidatePlayer()
		{
			CheckCachedPlayer ();
			Utilities.ValidatePlayerStableSize (player1);
			Utilities.ValidateCritters(player1);
			Utilities.ValidateItems (player1);
			Utilities.ApplyQuickFixes(player1);
			Utilities.ValidateQuestCritters ();
			validateTutorialSignal.Dispatch();

			Debug.Log( "Corporate Setting?: " + Networking.CorporateSettings.ToString() );

			if (networking.isConnected) {
				networking.UpdatePlayer( player1, OnValidatePlayerOnline, true );
			}
			else if (Networking.staticIsGuest) {
				networking.UpdateGuestPlayer( player1 );
			}
		}

		private void CheckCachedPlayer(){
			
			// Only signed-in users use the cache, and only when the cached name equals the loaded
			// player's name; the cached copy then overrides the server data.
			if(!Networking.staticIsGuest && ObscuredPrefs.HasKey(Networking.SEC_PLAYER_PREFS_PLAYER)){
				IPlayer iplayer = JsonFx.Json.JsonReader.Deserialize<Player>(ObscuredPrefs.GetString (Networking.SEC_PLAYER_PREFS_PLAYER));
				if(iplayer.playerName.Equals (player1.playerName)){
					player1.ClonePlayer(iplayer);
					playerLoadedFromCache = true;
				}
			}

		}

		private void OnValidatePlayerOnline(string result, object data)
		{
            networking.LoadUserAchievements(OnLoadUserAchievements);		
		}

        private void OnLoadUserAchievements()
        {                                                
            // The callback is set before Run so that completion reaches the cached-achievement
            // check.
            apm.newAchievementsFinishedCallback = OnAchievementsStorageInitialized;
            apm.Run(player1, gamesettings, networking);
        }
		
        private void OnAchievementsStorageInitialized()
        {
            CheckCachedAchievements();
        }

		/// <summary>
		/// Final step: timer pref names are tied to the player, then the main menu starts and
		/// listeners are told the player data changed.
		/// </summary>
		private void OnCheckCachedAchievements(){
			APTimerView.SetPlayerTimerPrefsName (player1, false);
			PPTimerView.SetPlayerTimerPrefsName (player1, false);
			MaxAPTimerView.SetPlayerTimerPrefsName (player1, false);

			startMainMenuSignal.Dispatch();
			playerDataUpdated.Dispatch();
		}

        /// <summary>
        /// Cached achievements for the same player are validated, applied and uploaded before
        /// finishing; a missing cache, or a cache belonging to another player, goes straight to
        /// finishing.
        /// </summary>
        private void CheckCachedAchievements()
        {
            if (ObscuredPrefs.HasKey(Networking.SEC_PLAYER_PREFS_ACHIEVEMENTS))
            {
                AchievementItemForSreialization ac = JsonFx.Json.JsonReader.Deserialize<AchievementItemForSreialization>(ObscuredPrefs.GetString(Networking.SEC_PLAYER_PREFS_ACHIEVEMENTS));

                if (ac.playerName.Equals(player1.playerName))
                {
                    
                    apm.ValidateAchievements(ac);
                    apm.SetAchievement(ac);

                    networking.UpdatePlayerAchievements(player1, OnUpdateNewAchievementsFinished);

                }else{
					OnCheckCachedAchievements();
				}
            }else{
				OnCheckCachedAchievements();
			}
        }
        
		void OnUpdateNewAchievementsFinished(string result, object data)
        {
			OnCheckCachedAchievements();
        }
        #endregion

		#region METHODS

		#endregion

		#region EVENTHANDLERS

		#endregion
	}
}
