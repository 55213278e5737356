/*
 * Runs a phone-number registration and subscription flow against a remote service. Each request
 * method records the pending request in the static registrationStatus, usually shows a preloader,
 * fills a LanteviaParams with a transaction type, mobile number and device id, and passes it to
 * LanteviaHandler.Instance. ResponseHandler receives the reply, trims it and routes it by that
 * status to a handler. The handler parses the plain-text body, saves flags to ObscuredPrefs or
 * PlayerPrefs and dispatches popup, assistant, preloader and scene signals. Only one status is
 * kept, so each reply is read as the answer to the most recently started request. Init sets the
 * flags from Networking.CorporateSettings and keeps one persistent Instance.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace zalsario
{
    /// <summary>
    /// This is a Strange IoC view. Other code reaches it through the static Instance that Init
    /// sets.
    /// </summary>
    public class LanteviaPluginView : strange.extensions.mediation.impl.View
    {

        /// <summary>
        /// An optional callback run after a positive subscription check when the congratulations
        /// popup was already claimed. ResponseHandler clears it after every reply, so it must be
        /// set again before each request that needs it.
        /// </summary>
        public delegate void OnVerifySubscriptionStatus();
        public OnVerifySubscriptionStatus OnVerifyStatus;

        /// <summary>
        /// MysteryBoxHandler calls this directly for every no-prize reply, so it must be assigned
        /// before a mystery box reply arrives.
        /// </summary>
        public delegate void OnNoRealWorldPrize();
        public OnNoRealWorldPrize OnPrizeFalse;

        /// <summary>
        /// Receives the server's date, as a short date string, from FetchServerTimeHandler.
        /// </summary>
        public delegate void OnGetServerTime(string serverTime);
        public OnGetServerTime OnServerTime;

        /// <summary>
        /// Outgoing signals. This class only dispatches them, to drive popups, assistant dialogue,
        /// the preloader, view enabling and scene transitions through whatever is bound to them.
        /// </summary>
        public strange.extensions.signal.impl.Signal<POPUP_TYPE> unloadPopup = new strange.extensions.signal.impl.Signal<POPUP_TYPE>();
        public strange.extensions.signal.impl.Signal<POPUP_TYPE, bool> loadPopup = new strange.extensions.signal.impl.Signal<POPUP_TYPE, bool>();
        public strange.extensions.signal.impl.Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC> showAssistantSignal = new strange.extensions.signal.impl.Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC>();
        public strange.extensions.signal.impl.Signal<string, PRELOADER_TYPE> loadPreloader = new strange.extensions.signal.impl.Signal<string, PRELOADER_TYPE>();
        public strange.extensions.signal.impl.Signal unloadPreloader = new strange.extensions.signal.impl.Signal();
        public strange.extensions.signal.impl.Signal<bool> enableViewSignal = new strange.extensions.signal.impl.Signal<bool>();
        public strange.extensions.signal.impl.Signal<string, bool> enterSceneTransitionSignal = new strange.extensions.signal.impl.Signal<string, bool>();

        /// <summary>
        /// Injected by the Strange IoC container. It records the registration-done and
        /// verification-done events.
        /// </summary>
        [Inject]
        public IGameEventMetricsManager metricsManager { get; set;}

        /// <summary>
        /// A cached copy of the number saved under PLAYER_MOBILE_NUM. GetMobileNum refreshes it on
        /// each call.
        /// </summary>
        public string mobileNumber;
        /// <summary>
        /// When true, OnGUI draws one debug button per request type.
        /// </summary>
        public bool showGUI = false;
        /// <summary>
        /// When true, the SMS and code handlers treat any reply as "Success", the subscription
        /// handler treats it as status "4", and the mystery box handler takes the prize path.
        /// </summary>
        public bool alwaysSuccess;

        public List<POPUP_TYPE> activePopUps = new List<POPUP_TYPE>();

        public bool isPluginDisabled;

        /// <summary>
        /// Names the request that is waiting for a reply, so ResponseHandler can choose which
        /// parser reads it.
        /// </summary>
        public enum REG_STATUS
        {
            UNVERIFIED,
            VERIFYINGCODE,
            VERIFIED,
            SUBSCRIPTION_CHECK,
            MYSTERY_BOX,
            SERVER_TIME
        }

        /// <summary>
        /// Static, so every instance shares it. Each request method overwrites it just before
        /// sending, and FetchServerTime overwrites it only when it actually sends.
        /// </summary>
        public static REG_STATUS registrationStatus;

        public static LanteviaPluginView Instance { get; set; }

        public string currentServerTime;

        [HideInInspector]
        public bool isConnected = false;

        /// <summary>
        /// The raw body of the latest mystery box reply. AskForMysteryBox empties it when a new
        /// request starts, so a stale result is not read while the reply is pending.
        /// </summary>
        public static string lastMysteryBoxData;

        /// <summary>
        /// Call Init before the other methods, because it sets the flags. A second instance
        /// destroys its own GameObject and leaves the first as Instance; the kept instance survives
        /// scene loads.
        /// </summary>
        internal void Init()
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA)
            {
                showGUI = false;
                alwaysSuccess = false;
                isPluginDisabled = false;
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                showGUI = false;
                alwaysSuccess = false;
                isPluginDisabled = true;
            }
            else
            {
                // Any other setting only disables the plugin; showGUI and alwaysSuccess keep their
                // serialized values.
                isPluginDisabled = true;
            }

            Debug.Log("DEVICE ID: " + SystemInfo.deviceUniqueIdentifier);
            mobileNumber = GetMobileNum();

            if (Instance != null && Instance != this)
            {
                Destroy(this.gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
        }

        /// <summary>
        /// Returns an empty string when no number has been saved, and overwrites the mobileNumber
        /// field with the result as a side effect.
        /// </summary>
        public string GetMobileNum()
        {
            string num = string.Empty;

            if (PlayerPrefs.HasKey("PLAYER_MOBILE_NUM"))
            {
                num = PlayerPrefs.GetString("PLAYER_MOBILE_NUM");
            }

            mobileNumber = num;

            return num;
        }

        /// <summary>
        /// Checks only that the key exists, not the value stored under it.
        /// </summary>
        public bool isRegistered()
        {
            if (ObscuredPrefs.HasKey("IS_REGISTERED"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks only that the key exists, not the value stored under it.
        /// </summary>
        public bool isSubscribed()
        {
            if (ObscuredPrefs.HasKey("IS_SUBSCRIBED"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when IS_DAILY_CLAIMED holds exactly 1. A missing key or any other value gives
        /// false.
        /// </summary>
        public bool isDailyClaimed()
        {
            if (PlayerPrefs.HasKey("IS_DAILY_CLAIMED"))
            {
                int x = PlayerPrefs.GetInt("IS_DAILY_CLAIMED");

                if (x == 1)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Writes only to PlayerPrefs. The cached mobileNumber field changes on the next
        /// GetMobileNum call.
        /// </summary>
        public void SetMobileNum(string num)
        {
            PlayerPrefs.SetString("PLAYER_MOBILE_NUM", num);
        }

        /// <summary>
        /// Debug panel, drawn only while showGUI is set. The verification button sends a fixed
        /// literal code rather than user input.
        /// </summary>
        private void OnGUI()
        {
            if (showGUI)
            {
                if (GUI.Button(new Rect(0, 0, 200, 50), "ASK FOR MYSTERY BOX"))
                {
                    AskForMysteryBox();
                }

                if (GUI.Button(new Rect(0, 100, 200, 50), "VERIFY SUBSCRIPTION"))
                {
                    VerifySubscriptionStatus();
                }

                if (GUI.Button(new Rect(0, 150, 200, 50), "SEND SMS TO NUMBER"))
                {
                    SendSMSToNumber(mobileNumber);
                }

                if (GUI.Button(new Rect(0, 200, 200, 50), "CHECK VERIFICATION CODE"))
                {
                    CheckVerificationCode("123456");
                }
            }
        }

        /// <summary>
        /// Every request method except FetchServerTime calls this before sending.
        /// </summary>
        public void ShowLoadingScreen()
        {
            loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
        }

        /// <summary>
        /// Sends only for players who are both registered and subscribed. Otherwise it logs a
        /// warning, makes no request, and leaves registrationStatus unchanged.
        /// </summary>
        public void FetchServerTime()
        {
            if (isRegistered() == true && isSubscribed() == true)
            {
                Debug.Log("FETCHING SERVER TIME...");
                registrationStatus = REG_STATUS.SERVER_TIME;
                LanteviaHandler.Instance.GetServerTime();
            }
            else
            {
                Debug.LogWarning("Player is not yet registered or subscribed, skipping fetch server time..");
            }

        }

        /// <summary>
        /// Transaction type "1". The reply is parsed by MysteryBoxHandler.
        /// </summary>
        public void AskForMysteryBox()
        {
            Debug.Log("ASKING FOR MYSTERY BOX...");
            lastMysteryBoxData = string.Empty;
            ShowLoadingScreen();

            registrationStatus = REG_STATUS.MYSTERY_BOX;

            var structParams = new LanteviaParams();
            structParams.transType = "1";
            structParams.mobileNumber = GetMobileNum();
            structParams.deviceIdentifier = SystemInfo.deviceUniqueIdentifier;

            LanteviaHandler.Instance.SendDataToLanteviaServer(structParams);
        }

        /// <summary>
        /// Transaction type "3". The reply is parsed by VerifySubscriptionStatusHandler.
        /// </summary>
        public void VerifySubscriptionStatus()
        {
            Debug.Log("VERIFYING SUBSCRIPTION STATUS : " + GetMobileNum());
            var structParams = new LanteviaParams();

            ShowLoadingScreen();

            registrationStatus = REG_STATUS.SUBSCRIPTION_CHECK;
            structParams.transType = "3";
            structParams.mobileNumber = GetMobileNum();
            structParams.deviceIdentifier = SystemInfo.deviceUniqueIdentifier;

            LanteviaHandler.Instance.SendDataToLanteviaServer(structParams);
        }

        /// <summary>
        /// The parameter shadows the field, hence this.mobileNumber. An empty argument reuses the
        /// saved number. Any other value is saved first and then read back, so the stored, cached
        /// and sent numbers all match. The request uses type "4", with resend set to "1" or "0".
        /// </summary>
        public void SendSMSToNumber(string mobileNumber, bool isResend = false)
        {
            Debug.Log("SENDING SMS TO NUMBER: " + mobileNumber);
            ShowLoadingScreen();
            registrationStatus = REG_STATUS.UNVERIFIED;
            var structParams = new LanteviaParams();

            if (mobileNumber == string.Empty)
            {
               structParams.mobileNumber = GetMobileNum();
            }
            else
            {
                SetMobileNum(mobileNumber);
                this.mobileNumber = GetMobileNum();
                structParams.mobileNumber = GetMobileNum();
            }
            structParams.transType = "4";
            structParams.deviceIdentifier = SystemInfo.deviceUniqueIdentifier;

            if (isResend == true)
            {
                structParams.resend = "1";
            }
            else
            {
                structParams.resend = "0";
            }

            Debug.Log("MOBILE NUMBER IS: " + structParams.mobileNumber);

            LanteviaHandler.Instance.SendDataToLanteviaServer(structParams);

        }

        /// <summary>
        /// Transaction type "6" sends the code together with the saved number. VERIFYINGCODE routes
        /// the reply to CheckVerificationCodeHandler.
        /// </summary>
        public void CheckVerificationCode(string verificationNum)
        {
            Debug.Log("CHECKING VERIFICATION CODE: " + GetMobileNum());
            ShowLoadingScreen();
            registrationStatus = REG_STATUS.VERIFYINGCODE;
            var structParams = new LanteviaParams();
            structParams.transType = "6";
            structParams.mobileNumber = GetMobileNum();
            structParams.code = verificationNum;
            structParams.deviceIdentifier = SystemInfo.deviceUniqueIdentifier;

            LanteviaHandler.Instance.SendDataToLanteviaServer(structParams);
        }

        /// <summary>
        /// Routes the reply by the static status, so that status must still belong to the request
        /// this reply answers. OnVerifyStatus is cleared after every reply, whichever branch ran.
        /// </summary>
        public void ResponseHandler(WWW response)
        {
            // Trimming lets MysteryBoxHandler compare "1" and "2" exactly, even when the body has
            // surrounding whitespace.
            string data = response.text.Trim();

            Debug.Log("REGISTRATION STATUS: " + registrationStatus);
            Debug.Log("RESPONSE: " + data);

            switch (registrationStatus)
            {
                case REG_STATUS.UNVERIFIED:
                    SendSMSToNumberHandler(data);
                    break;
                case REG_STATUS.VERIFYINGCODE:
                    CheckVerificationCodeHandler(data);
                    break;
                case REG_STATUS.SUBSCRIPTION_CHECK:
                    VerifySubscriptionStatusHandler(data);
                    break;
                case REG_STATUS.MYSTERY_BOX:
                    MysteryBoxHandler(data);
                    break;
                case REG_STATUS.SERVER_TIME:
                    FetchServerTimeHandler(data,response);
                    break;
            }

            OnVerifyStatus = null;
        }

        /// <summary>
        /// The branches are ordered. A body containing "Success" wins even if it also mentions
        /// "Error", and an empty body reaches the last branch only because it contains neither
        /// word. On success, the registration popup is replaced by the verification popup.
        /// </summary>
        public void SendSMSToNumberHandler(string data)
        {
            if (alwaysSuccess)
            {
                data = "Success";
            }

            if (data.Contains("Success"))
            {
                metricsManager.RegisterActionByUser(GAME_EVENTS.RF_REGISTRATION_DONE, string.Empty, 0f, string.Empty);
                unloadPopup.Dispatch(POPUP_TYPE.REGISTRATION);
                loadPopup.Dispatch(POPUP_TYPE.VERIFICATION, false);
                enableViewSignal.Dispatch(true);
                unloadPreloader.Dispatch();
            }
            else if (data.Contains("Error"))
            {
                // An "Error" body that matches neither message shows no dialogue but still unloads
                // the preloader.
                if (data.Contains("Invalid mobile"))
                {
                    showAssistantSignal.Dispatch("Invalid mobile number!", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                }
                else if (data.Contains("Invalid credentials"))
                {
                    showAssistantSignal.Dispatch("Invalid credentials!", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                }

                unloadPreloader.Dispatch();
            }
            else if (string.IsNullOrEmpty(data))
            {
                unloadPopup.Dispatch(POPUP_TYPE.REGISTRATION);
                loadPopup.Dispatch(POPUP_TYPE.NETWORK_ERROR, false);
                unloadPreloader.Dispatch();
            }
        }

        /// <summary>
        /// On success, this stores IS_REGISTERED, which isRegistered then reports as true, and
        /// swaps the verification popup for JOIN_NOW. Any unrecognised "Error" body gets a generic
        /// retry message.
        /// </summary>
        public void CheckVerificationCodeHandler(string data)
        {
            if (alwaysSuccess)
            {
                data = "Success";
            }

            if (data.Contains("Success"))
            {
                metricsManager.RegisterActionByUser(GAME_EVENTS.RF_VERIFICATION_DONE, string.Empty, 0f, string.Empty);
                ObscuredPrefs.SetString("IS_REGISTERED", "true");
                unloadPopup.Dispatch(POPUP_TYPE.VERIFICATION);
                loadPopup.Dispatch(POPUP_TYPE.JOIN_NOW, false);
                enableViewSignal.Dispatch(true);

            }
            else if (data.Contains("Error"))
            {
                Debug.Log("DATA CONTAINS ERROR!");
                if (data.Contains("Invalid mobile"))
                {
                    showAssistantSignal.Dispatch("Invalid mobile number!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT,ASSISTANT_NPC.AVA);
                } else if (data.Contains("Invalid credentials"))
                {
                    showAssistantSignal.Dispatch("Invalid credentials!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                } else if (data.Contains("Invalid code"))
                {
                    showAssistantSignal.Dispatch("The code you entered is invalid!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                }
                else
                {
                    Debug.Log("SOMETHING WENT WRONG!");
                    showAssistantSignal.Dispatch("Something went wrong, Please try again!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                }

                unloadPreloader.Dispatch();

            }
            else if (string.IsNullOrEmpty(data))
            {
                unloadPopup.Dispatch(POPUP_TYPE.VERIFICATION);
                loadPopup.Dispatch(POPUP_TYPE.NETWORK_ERROR, false);
            }
        }

        /// <summary>
        /// Status digits are found by substring, in this order: any "0", "1" or "4" counts as
        /// subscribed before "2" or "3" is tested. So a body holding both "4" and "2" is treated as
        /// subscribed, while a body of just "2" stores IS_SUBSCRIBED as "false" and shows
        /// SUBSCRIPTION_ERROR.
        /// </summary>
        public void VerifySubscriptionStatusHandler(string data)
        {
            if (alwaysSuccess)
            {
                data = "4";
            }

            if (data.Contains("0") || data.Contains("1") || data.Contains("4"))
            {
                ObscuredPrefs.SetString("IS_SUBSCRIBED", "true");
                unloadPopup.Dispatch(POPUP_TYPE.JOIN_NOW);

                // The congratulations popup shows unless IS_CONGRATULATIONS_CLAIMED is exactly 1.
                // Once it has been claimed, the pending OnVerifyStatus callback runs instead, or
                // the view is re-enabled if no callback was set.
                if (PlayerPrefs.HasKey("IS_CONGRATULATIONS_CLAIMED"))
                {
                    if (PlayerPrefs.GetInt("IS_CONGRATULATIONS_CLAIMED") != 1)
                    {
                        loadPopup.Dispatch(POPUP_TYPE.CONGRATULATIONS, false); 
                    }
                    else
                    {
                        if (OnVerifyStatus != null)
                        {
                            OnVerifyStatus();
                        }
                        else
                        {
                            enableViewSignal.Dispatch(true);
                        }
                    }
                }
                else
                {
                    loadPopup.Dispatch(POPUP_TYPE.CONGRATULATIONS, false);
                }

            }
            else if (data.Contains("2"))
            {
                ObscuredPrefs.SetString("IS_SUBSCRIBED", "false");
                unloadPopup.Dispatch(POPUP_TYPE.JOIN_NOW);
                loadPopup.Dispatch(POPUP_TYPE.SUBSCRIPTION_ERROR, false);
            }
            else if (data.Contains("3"))
            {
                unloadPopup.Dispatch(POPUP_TYPE.JOIN_NOW);
                loadPopup.Dispatch(POPUP_TYPE.INSUFFICIENT_LOAD, false);
            }
            else if (data.Contains("Error"))
            {
                ObscuredPrefs.SetString("IS_SUBSCRIBED", "false");
                if (data.Contains("Invalid mobile"))
                {
                    showAssistantSignal.Dispatch("Invalid mobile number!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                } else if (data.Contains("Invalid credentials"))
                {
                    showAssistantSignal.Dispatch("Invalid credentials!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
                }

                unloadPreloader.Dispatch();
            } else if (string.IsNullOrEmpty(data))
            {
                unloadPopup.Dispatch(POPUP_TYPE.JOIN_NOW);
                loadPopup.Dispatch(POPUP_TYPE.NETWORK_ERROR, false);
            }
        }

        /// <summary>
        /// Saves the body in lastMysteryBoxData, then treats "1", "2", any "Error" body and an
        /// empty body as no prize. Any other body counts as a prize, switches to ui_hub and opens
        /// the MYSTERY_BOX popup. With alwaysSuccess, the body is replaced by a fixed value that
        /// takes the prize path.
        /// </summary>
        public void MysteryBoxHandler(string data)
        {
            if (alwaysSuccess)
            {
                data = "L10";
            }
            lastMysteryBoxData = data;
            // This is an exact comparison, so "12" counts as a prize while "1" does not.
            if (data == "1" || data == "2")
            {
                OnPrizeFalse();
            }
            else if (data.Contains("Error"))
            {
                OnPrizeFalse();
            }
            else if (string.IsNullOrEmpty(data))
            {
                OnPrizeFalse();
            }
            else
            {
                enterSceneTransitionSignal.Dispatch("ui_hub", false);
                loadPopup.Dispatch(POPUP_TYPE.MYSTERY_BOX, false);
            }

        }

        /// <summary>
        /// Takes the date from the DATE response header rather than the body and keeps only the
        /// short date string, formatted in the current culture. The lookup throws if the header is
        /// missing, and DateTime.Parse throws if its value is not a parsable date.
        /// </summary>
        public void FetchServerTimeHandler(string data, WWW response)
        {
            Debug.Log("FINISHED FETCHING SERVER TIME");

            // Uses the same condition as FetchServerTime. If it fails, the reply is dropped and
            // OnServerTime is not called.
            if (isSubscribed() == true && isRegistered() == true) {

                var utcTime = DateTime.Parse(response.responseHeaders["DATE"]).ToShortDateString();

                Debug.Log("SERVER TIME IS: " + utcTime + " LAST LOGIN IS: " + PlayerPrefs.GetString("LAST_LOGIN"));
                currentServerTime = utcTime;

                if (OnServerTime != null) {
                    Debug.Log("ON SERVER TIME!");
                    OnServerTime(utcTime);
                }
            }
        }
    }
}
