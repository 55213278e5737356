/*
 * Fetches and updates player-versus-player data through the injected networking object's
 * backend-code and storage calls. That data covers rankings, own and enemy rank, possible
 * opponents, enemy player documents, reward tables, rating updates and an admin running flag. Each
 * method builds a request, attaches a self-referencing handler to a fresh callback object and
 * starts the call. The handler re-sends failed calls, decodes JSON replies into model objects and
 * usually stores them in pvpData before calling back. After a final failure the need-restart error
 * is raised.
 */
using System;
using App42CallbackExtensions;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// Marked Serializable; its collaborators arrive through the Inject properties below, so
    /// methods rely on injection having happened before they are called.
    /// </summary>
    [Serializable]
    public class NetworkingPVP : INetworkingPVP
    {
        public NetworkingUser netUserService;

        public NetworkingStorage netStorageService;

        public NetworkingSocial netSocialService;

        public NetworkingSession netSessionService;

        public NetworkingAchievement netAchievementService;

        public NetworkingPushNotification netPushNotificationService;

        public NetworkingUpload netUploadService;

        /// <summary>
        /// Injected signal dispatched with a message text, an OK message type and a follow-up
        /// action; retry and restart steps in this class are placed in that follow-up action rather
        /// than run directly, so they happen only when the signal's listener invokes it.
        /// </summary>
        [Inject]
        public NetworkingMessageSignal networkingMessageSignal
        {
            get;
            set;
        }

        /// <summary>
        /// Named binding "Networking"; supplies the connection flag, backend and storage clients,
        /// Facebook event removal and the error event used throughout.
        /// </summary>
        [Inject("Networking")]
        public INetworking networking { get; set; }

        /// <summary>
        /// Shared PVP state: most successful replies are written here before the caller's callback
        /// runs, so other readers see the same values the callback receives.
        /// </summary>
        [Inject]
        public IPVPData pvpData { get; set; }

        /// <summary>
        /// Shown before each retry; its text is identical to NET_MESSAGE_RESTART, so the two
        /// dialogs differ only in the follow-up action attached to them.
        /// </summary>
        private readonly String NET_MESSAGE_RETRY = "You are unable to connect or may have been disconnected. Please try again.";
        /// <summary>
        /// Shown before the game is pushed into the need-restart error path.
        /// </summary>
        private readonly String NET_MESSAGE_RESTART = "You are unable to connect or may have been disconnected. Please try again.";
        private readonly String NET_MESSAGE_REQUIRED_PERMISSION = "Please accept the required permissions to continue playing the game.";

        public NetworkingPVP()
        {
        }


        #region ISkeleton implementation
           /// <summary>
           /// Both ISkeleton lifecycle hooks are empty; all collaborators come from the injected
           /// properties.
           /// </summary>
           public void OnAwake()
        {
        }

        public void OnStart()
        {
        }
        #endregion

        #region INetworkingPVP implementation
        /// <summary>
        /// Asks the backend GetRankings script for the ranking list for the given player's name.
        /// The resp_rankings reply field is decoded into ModelPVP[], stored in pvpData and passed
        /// to callback when not null. The retry and failure pattern here is repeated by the methods
        /// below.
        /// </summary>
        public void GetRankingsFromServer(IPlayer player, NetworkingBackendCallback.ResultHandler callback)
        {
            // When not connected the method logs and returns; callback is never invoked, so a
            // caller waiting on it gets no reply.
            if (!networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;   
            }

            // The request body holds only the player's name.
            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", player.playerName);

            // Shared by every invocation of subCallback for this request. Trace: first exception
            // leaves 2 and retries, second leaves 1 and retries, third leaves 0 and gives up, so
            // at most three requests are sent.
            int retries = 3;

            // One callback object is reused across retries, so the handler stays subscribed until
            // a final success or final failure removes it.
            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            // Declared as null first so the lambda can refer to itself when unsubscribing; C# does
            // not let a lambda read a local inside that local's own initializer.
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                // An Exception in data is treated as failure; any other value is taken as the
                // reply.
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting rankings, retrying");
                        // The retry is sent from the signal's follow-up action, reusing the same
                        // jsonBody and bc, so its reply fires the still-subscribed subCallback
                        // again.
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetRankings], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting rankings");

                        // Unsubscribed before showing the restart message so no later event on bc
                        // re-enters this handler.
                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            // Raises the networking error with the need-restart code, passing the
                            // exception in data as its payload.
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO RANKINGS FOUND");
                        });
                    }

                }
                else
                {
                    // Removed on success so the handler does not run again for this request.
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    // resp_rankings holds JSON text rather than a nested object, hence the string
                    // cast and a second parse.
                    SimpleJSON.JObject ranks = SimpleJSON.JObject.Parse((string)subdata["resp_rankings"]);

                    // The parsed object is turned back into text so JsonFx can map it onto
                    // ModelPVP fields.
                    ModelPVP[] pvpRankings = JsonFx.Json.JsonReader.Deserialize<ModelPVP[]>(ranks.ToString());

                    // Stored before the null check, so pvpData is overwritten with null when the
                    // reply decodes to nothing.
                    this.pvpData.SetRankingFromServer(pvpRankings);

                    // A null array is handled like a failed request: instead of calling back, the
                    // restart message is shown.
                    if (pvpRankings != null)
                    {
                        callback(result, pvpRankings);
                    }
                    else
                    {
                        Debug.Log("no rankings, restarting game");

                        // Same restart sequence as the final-failure branch, except that data
                        // raised with the error is the decoded reply, not an exception.
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            Debug.Log("ERROR NO RANKINGS FOUND");
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                        });
                    }

                }
            };

            // The handler is attached before the request starts, so a reply arriving immediately
            // still finds it.
            bc.OnNetworkingBackendFinished += subCallback;
            // ServiceNames is indexed by the Service enum value to obtain the script name for the
            // call.
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetRankings], jsonBody, bc);
        }

        /// <summary>
        /// Same flow as GetRankingsFromServer against the GetOwnRank script; reads a single
        /// ModelPVP from resp_my_ranking and stores it as the player's own ranking.
        /// </summary>
        public void GetOwnRankFromServer(IPlayer player, NetworkingBackendCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;   
            }
            

            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", player.playerName);

            // Same three-request budget as GetRankingsFromServer.
            int retries = 3;

            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting own ranking, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetOwnRank], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting own ranking");

                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO OWN RANKINGS FOUND");
                        });
                    }

                }
                else
                {
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    // A single object here, so deserialisation targets ModelPVP rather than an
                    // array.
                    SimpleJSON.JObject ranks = SimpleJSON.JObject.Parse((string)subdata["resp_my_ranking"]);

                    ModelPVP myRanking = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(ranks.ToString());

                    // Stored before the null check, as in GetRankingsFromServer.
                    this.pvpData.SetOwnRankingFromServer(myRanking);

                    if (myRanking != null)
                    {
                        callback(result, myRanking);
                    }
                    else
                    {
                        Debug.Log("no own ranking, restarting game");

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            Debug.Log("ERROR NO OWN RANKING FOUND");
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                        });
                    }
                }
            };

            bc.OnNetworkingBackendFinished += subCallback;
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetOwnRank], jsonBody, bc);
        }

        /// <summary>
        /// Sends the enemy's name to the GetOwnRank backend script, the same script
        /// GetOwnRankFromServer calls, and reads resp_my_ranking; it differs in the name placed in
        /// the body and in storing the result through SetEnemyRankingFromServer.
        /// </summary>
        public void GetEnemyFromServer(IPlayer enemy, NetworkingBackendCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }


            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", enemy.playerName);
            
            int retries = 3;

            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting own ranking, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            // Retries target the same GetOwnRank script with the enemy's name
                            // still in jsonBody.
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetOwnRank], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting own ranking");

                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO OWN RANKINGS FOUND");
                        });
                    }

                }
                else
                {
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    SimpleJSON.JObject ranks = SimpleJSON.JObject.Parse((string)subdata["resp_my_ranking"]);

                    ModelPVP myRanking = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(ranks.ToString());

                    // Written to the enemy slot of pvpData, leaving the own ranking untouched.
                    this.pvpData.SetEnemyRankingFromServer(myRanking);

                    if (myRanking != null)
                    {
                        callback(result, myRanking);
                    }
                    else
                    {
                        Debug.Log("no own ranking, restarting game");

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            Debug.Log("ERROR NO OWN RANKING FOUND");
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                        });
                    }
                }
            };

            bc.OnNetworkingBackendFinished += subCallback;
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetOwnRank], jsonBody, bc);
        }

        /// <summary>
        /// Requests candidate opponents from the GetPossibleMatches script for the player's name;
        /// resp_matches is decoded into ModelPVP[] and stored through SetPossibleMathesFromServer
        /// before the null check.
        /// </summary>
        public void GetPossibleMatchesFromServer(IPlayer player, NetworkingBackendCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }


            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", player.playerName);

            int retries = 3;

            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting possible matches, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetPossibleMatches], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting possible matches");

                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO POSSIBLE MATCHES FOUND");
                        });
                    }

                }
                else
                {
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    // Same string-then-parse handling as resp_rankings.
                    SimpleJSON.JObject matches = SimpleJSON.JObject.Parse((string)subdata["resp_matches"]);

                    ModelPVP[] pvpMatches = JsonFx.Json.JsonReader.Deserialize<ModelPVP[]>(matches.ToString());
                    this.pvpData.SetPossibleMathesFromServer(pvpMatches);

                    if (pvpMatches != null)
                    {
                        callback(result, pvpMatches);
                    }
                    else
                    {
                        Debug.Log("no possible matches, restarting game");

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            Debug.Log("ERROR NO POSSIBLE MATACHES FOUND");
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                        });
                    }

                }
            };

            bc.OnNetworkingBackendFinished += subCallback;
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.GetPossibleMatches], jsonBody, bc);
        }

        /// <summary>
        /// Loads the opponent's stored player document through storage instead of backend code:
        /// FindDocumentByKeyValue searches the Player collection for enemyPlayerName under the
        /// Player key.
        /// </summary>
        public void GetEnemyPlayer(string enemyPlayerName, NetworkingStorageCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }

            int retries = 3;

            // Storage calls use NetworkingStorageCallback and its OnNetworkingStorageFinished
            // event, with the same subscribe, retry and unsubscribe pattern as the backend calls.
            NetworkingStorageCallback sc = new NetworkingStorageCallback();
            NetworkingStorageCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting possible matches, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.Player, GameCollectionKeys.Player, enemyPlayerName, sc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting possible matches");

                        sc.OnNetworkingStorageFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO POSSIBLE MATCHES FOUND");
                        });
                    }

                }
                else
                {
                    sc.OnNetworkingStorageFinished -= subCallback;

                    // On success data is the Storage response object, not a JObject as in the
                    // backend methods.
                    Storage st = (Storage) data;

                    // Only the first matching document is read; any further matches for the same
                    // name are ignored.
                    string model = st.GetJsonDocList()[0].jsonDoc;
                    // Deserialised as the concrete Player type and handed on as IPlayer.
                    IPlayer player = JsonFx.Json.JsonReader.Deserialize<Player>(model);

                    // Unlike the ranking methods, pvpData is only updated when deserialisation
                    // yields a player.
                    if (player != null)
                    {
                        this.pvpData.SetEnemyPlayer(player);
                        callback(result, player);
                    }
                    else
                    {
                        Debug.Log("player not available, error, restarting game");

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                        });
                    }

                }
            };

            sc.OnNetworkingStorageFinished += subCallback;
            this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.Player, GameCollectionKeys.Player, enemyPlayerName, sc);
        }

        /// <summary>
        /// Fetches the reward table from the PvpRewards collection, keyed by reward type, and
        /// stores the decoded rewards in pvpData.
        /// </summary>
        public void GetPVPRewards(string rewardsType, NetworkingStorageCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }
                
            // Null or empty rewardsType falls back to "default"; for example passing "" queries
            // RewardsType = "default", and retries reuse the same resolved value.
            string currRewardsType = String.IsNullOrEmpty(rewardsType) ? "default" : rewardsType;
            
            int retries = 3;
                
            NetworkingStorageCallback sc = new NetworkingStorageCallback();
            NetworkingStorageCallback.ResultHandler subCallback = null;
                
            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                        
                    if (retries > 0)
                    {
                        Debug.Log("error during getting pvp rewards, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.PvpRewards, GameCollectionKeys.RewardsType, currRewardsType, sc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting pvp rewards, restarting game");
                            
                        sc.OnNetworkingStorageFinished -= subCallback;
                            
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO POSSIBLE MATCHES FOUND");
                        });
                    }
                        
                }
                else
                {
                    sc.OnNetworkingStorageFinished -= subCallback;
                        
                    Storage st = (Storage) data;
                        
                    // Only the first document of the lookup is read.
                    string model = st.GetJsonDocList()[0].jsonDoc;
                        
                    // The document text is parsed so that a single field can be extracted from it.
                    SimpleJSON.JObject modelRewards = SimpleJSON.JObject.Parse(model);
                    // Only the rewards array is kept; it is turned back into text for JsonFx.
                    string subRewards = modelRewards["rewards"].AsArray.ToString();
                    ModelPVP[] rewards = JsonFx.Json.JsonReader.Deserialize<ModelPVP[]>(subRewards);
                    
                    // Stored without a null check; this success branch has no restart path.
                    this.pvpData.SetRewards(rewards);
                    
                    Debug.Log("rewards: " + rewards);
                    
                    // The caller receives the raw Storage reply, not the decoded array; the
                    // decoded rewards are reachable through pvpData.
                    callback(result, data);
                }
            };
            
            sc.OnNetworkingStorageFinished += subCallback;
            this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.PvpRewards, GameCollectionKeys.RewardsType, currRewardsType, sc);
        }

        /// <summary>
        /// Reports a finished match to the UpdateRankings backend script, which returns both
        /// players' new rankings and the rating change. The body carries username, enemyname and
        /// the boolean winner flag taken from isWon.
        /// </summary>
        public void UpdateRankings(string playerName, string enemyName, bool isWon, PVPResultCallback callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }
            


            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", playerName);
            jsonBody.Add("enemyname", enemyName);
            jsonBody.Add("winner", isWon);

            int retries = 3;
            
            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting rankings, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.UpdateRankings], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting rankings");

                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO RANKINGS FOUND");
                        });
                    }

                }
                else
                {
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    // Both new rankings come back as JSON text fields and are parsed separately.
                    SimpleJSON.JObject myRankingJsObj = SimpleJSON.JObject.Parse((string)subdata["resp_my_new_ranking"]);
                    SimpleJSON.JObject enemyRankingJsObj = SimpleJSON.JObject.Parse((string)subdata["resp_enemy_new_ranking"]);
                    // resp_elo_delta is read directly as an integer, with no string parse.
                    int currEloDelta = subdata["resp_elo_delta"].AsInt;

                    ModelPVP myRanking = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(myRankingJsObj.ToString()); 
                    ModelPVP enemyRanking = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(enemyRankingJsObj.ToString());
                    
                    // Both ranking slots of pvpData are overwritten before the callback, with no
                    // null check on either value.
                    this.pvpData.SetOwnRankingFromServer(myRanking);
                    this.pvpData.SetEnemyRankingFromServer(enemyRanking);

                    // PVPResultCallback takes the two rankings and the delta instead of a
                    // result/data pair.
                    callback(myRanking, enemyRanking, currEloDelta);
                }
            };

            bc.OnNetworkingBackendFinished += subCallback;
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.UpdateRankings], jsonBody, bc);
        }
            
        /// <summary>
        /// Calls the ApplyPVPRewards backend script for the player's name and returns the player's
        /// new ranking decoded from resp_my_new_ranking.
        /// </summary>
        public void GetApplyPVPRewards(IPlayer player, NetworkingBackendCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;   
            }
                


            SimpleJSON.JSONClass jsonBody = new SimpleJSON.JSONClass();
            jsonBody.Add("username", player.playerName);

            int retries = 3;
                
            NetworkingBackendCallback bc = new NetworkingBackendCallback();
            NetworkingBackendCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    if (retries > 0)
                    {
                        Debug.Log("error during getting pvp rewards, retrying");
                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RETRY, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.ApplyPVPRewards], jsonBody, bc);
                        });
                    }
                    else
                    {
                        Debug.Log("error during getting pvp rewards, restarting game");

                        bc.OnNetworkingBackendFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO RANKINGS FOUND");
                        });
                    }

                }
                else
                {
                    bc.OnNetworkingBackendFinished -= subCallback;

                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)data;
                    SimpleJSON.JObject myJsObj = SimpleJSON.JObject.Parse((string)subdata["resp_my_new_ranking"]);
                    // This result goes to the callback only; pvpData is not updated here.
                    ModelPVP my = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(myJsObj.ToString());
                        
                    callback(result, my);
                }
            };

            bc.OnNetworkingBackendFinished += subCallback;
            this.networking.GetNetworkingBackEnd().RunBackendCode(NetworkingBackend.ServiceNames[(int)NetworkingBackend.Service.ApplyPVPRewards], jsonBody, bc);
        }

        /// <summary>
        /// Reads the Pvp admin document from the Admin collection and reports its isRunning flag to
        /// the callback.
        /// </summary>
        public void IsPVPRunning(NetworkingStorageCallback.ResultHandler callback)
        {
            if (!this.networking.isConnected)
            {
                Debug.LogWarning("netBackendService is null, ignoring call for now");
                return;
            }

            int retries = 3;
            
            NetworkingStorageCallback sc = new NetworkingStorageCallback();
            NetworkingStorageCallback.ResultHandler subCallback = null;

            subCallback = (result, data) =>
            {
                if (data is Exception)
                {
                    retries--;
                    // Unlike every other method, retries here are sent straight away without
                    // dispatching NET_MESSAGE_RETRY, so the up to three requests run back to back.
                    if (retries > 0)
                    {
                        Debug.Log("error during getting pvp state, retrying");
                        this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.Admin, GameCollectionKeys.Admin, GameAdminKeyValues.Pvp, sc);
                    }
                    else
                    {
                        Debug.Log("error during getting pvp state, restarting game");

                        sc.OnNetworkingStorageFinished -= subCallback;

                        this.networkingMessageSignal.Dispatch(NET_MESSAGE_RESTART, NETWORKING_MESSAGE_TYPE.OK, subResult =>
                        {
                            this.networking.RemoveFaceBookEvents();
                            this.networking.GetOnNetworkingError().Raise((int)NET_RESPONSE_CODE.ERROR_APP42_NEED_RESTART, data);
                            Debug.Log("ERROR NO POSSIBLE MATCHES FOUND");
                        });
                    }

                }
                else
                {
                    sc.OnNetworkingStorageFinished -= subCallback;

                    // Only the first document of the admin lookup is read.
                    string model = ((Storage)data).GetJsonDocList()[0].jsonDoc;
                    // The document text is converted to a SimpleJSON JObject and cast back to
                    // string before JsonFx maps it onto ModelPVPAdmin.
                    SimpleJSON.JObject subdata = (SimpleJSON.JObject)model;

                    ModelPVPAdmin adminPvpModel = JsonFx.Json.JsonReader.Deserialize<ModelPVPAdmin>((string)subdata);

                    // The callback's data argument is the boolean flag itself, not the storage
                    // reply.
                    callback(result, adminPvpModel.isRunning);

                }
            };

            sc.OnNetworkingStorageFinished += subCallback;
            this.networking.GetNetworkingStorage().FindDocumentByKeyValue(GameCollections.Admin, GameCollectionKeys.Admin, GameAdminKeyValues.Pvp, sc);
        }
        #endregion
    }
}
