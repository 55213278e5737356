/*
 * Decides at startup whether to show the daily reward page. If forceFacebookDailyReward is set, it
 * shows the page at once. Otherwise, when previous login info exists, it asks for server time and,
 * in the callback, shows the page if the saved flag is already 1 or the last login date is before
 * today. In every other case it dispatches the game-screen touch and unloads the preloader.
 * Showing the page for the FB type instantiates the assistant prefab and then the daily login
 * prefab under the context view; other types only log.
 */
using strange.extensions.command.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zalsario;
using AssemblyCSharp;
using System;

namespace zalsario
{
    public class RewardPageStartCommand : Command 
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IRewardManager manager { get; set; }
        
        [Inject]
        public PlayerDataUpdatedSignal playerDataUpdated { get; set; }

        [Inject("Networking")]
        public INetworking networking { get; set; }

        [Inject]
        public IGameSettingsModel gameSettings { get; set; }

        [Inject]
        public IPlayer player { get; set; }

        [Inject]
        public LoadPreloaderSignal loadPreloader { get; set; }

        [Inject]
        public UnloadPreloaderSignal unloadPreloader { get; set; }

        [Inject]
        public GameScreenTouchSignal gameScreenTouch { get; set; }

        [Inject]
        public bool forceFacebookDailyReward { get; set; }

        /// <summary>
        /// PlayerPrefs key that holds 1 once the next-day check has passed; while it stays 1, every
        /// run shows the reward page. The code here sets it to 0 only when the key is missing.
        /// </summary>
        public static readonly string PLAYERPREF_REWARD_RECEIVED = "alreadyGotRewardForToday";

        [Inject]
        public IAssetBundleManager assetBundleManager{get;set;}

        private GameObject tempUI;
        
        public override void Execute()
        {
            if(forceFacebookDailyReward)
            {
                DisplayRewardPage();  
            }
            else
            {                
                LoadDailyReward();
            }
        }

        private void DisplayRewardPage()
        {            
            switch(manager.GetRewardingSystemType())
            {
                case RewardManagerConstants.REWARD_MANAGER_TYPE.FB:

                Debug.Log("FB REWARD SYSTEM STARTED");

                // A Command is not a MonoBehaviour, so its coroutines run on the static
                // MainBootstrap instance.
                MainBootstrap.mainBootStrap.StartCoroutine(this.LoadAssistant());
                                                                                                                                
                break;
            
                case RewardManagerConstants.REWARD_MANAGER_TYPE.TWITTER:
                
                Debug.Log("No TWITTER implementation yet");
                break;

                case RewardManagerConstants.REWARD_MANAGER_TYPE.GOOGLE_PLUS:
                
                Debug.Log("No GOOGLE PLUS implementation yet");
                break;
            }
        }

        protected IEnumerator LoadAssistant()
        {
            // tempUI carries each new instance from its load step to its parenting step. Both
            // steps run in the same frame because yield break comes after them.
            tempUI = GameObject.Instantiate(Resources.Load<GameObject>("ui_assistant_ngui")) as GameObject;        
            OnLoadAssistant();

            yield break;
        }

        protected void OnLoadAssistant()
        {
            tempUI.transform.parent = this.contextView.transform;

            // The daily login UI is loaded only after the assistant is parented, so the assistant
            // sits first under the context view.
            MainBootstrap.mainBootStrap.StartCoroutine(this.LoadDailyLoginUI());
        }

        protected IEnumerator LoadDailyLoginUI()
        {
            tempUI = GameObject.Instantiate(Resources.Load<GameObject>("ui_fb_daily_login")) as GameObject;        
            OnLoadDailyLoginUI();
            
            yield break;
        }

        protected void OnLoadDailyLoginUI()
        {
            tempUI.transform.parent = this.contextView.transform;    
            
            // Cleared so the command no longer holds the daily login UI once it is parented.
            tempUI = null;
        }
        
        /// <summary>
        /// Read from the previous login's timestamp and passed to the next-day check.
        /// </summary>
        long previousLoginTimestamp = 0;

        void LoadDailyReward()
        {
            gameScreenTouch.Dispatch();

            // Without previous login info, no server time is requested and the flow ends with the
            // preloader unloaded.
            if(networking.oldLoginPlayerInfo != null)
            {
                previousLoginTimestamp = Convert.ToInt64(networking.oldLoginPlayerInfo.timeStampLastLogin);

                // OnGetServerTime expects the server time boxed as a long in its data argument.
                networking.GetServerTime(OnGetServerTime);

            }
            else
            {
                gameScreenTouch.Dispatch();
                unloadPreloader.Dispatch();
            }
        }

        void OnGetServerTime(string result, object data)
        {
            // A missing key is created as 0, so the GetInt below reads 0 and the date check
            // decides.
            if(!PlayerPrefs.HasKey(PLAYERPREF_REWARD_RECEIVED))
            {   
                Debug.LogWarning("should not process daily login for new players");

                PlayerPrefs.SetInt(PLAYERPREF_REWARD_RECEIVED, 0);
            }
            
            if(forceFacebookDailyReward)
            {
                DisplayRewardPage();    
            }
            else
            {
                // When the flag is already 1, the page is shown again without rechecking dates.
                if(PlayerPrefs.GetInt(PLAYERPREF_REWARD_RECEIVED) == 1)
                {
                    DisplayRewardPage();
                }
                else
                {
                    if(CheckIfLoginIsNextDay(previousLoginTimestamp, (long)data))
                    {
                        PlayerPrefs.SetInt(PLAYERPREF_REWARD_RECEIVED, 1);                    
                        DisplayRewardPage();                                        
                    }
                    else
                    {
                        gameScreenTouch.Dispatch();             
                        unloadPreloader.Dispatch();               
                    }
                }                          
            }
        }

        /// <summary>
        /// Compares only calendar dates from networking.lastLoginDate and networking.currentDate,
        /// so the time of day is ignored. A last login at 23:59 and a current time of 00:01 the
        /// next day gives true; logins at 00:01 and 23:59 on the same day give false.
        /// </summary>
        bool CheckIfLoginIsNextDay(long currentLoginTimestamp, long latestTimeStamp = 0)
        {                        
            DateTime dateTimeOldLogin = networking.lastLoginDate;
            Debug.Log("rewards compare: lastlogindate: " + dateTimeOldLogin.ToString("d"));
            // A zero server time throws, which stops the callback before the flag or any UI
            // changes.
            if(latestTimeStamp == 0)
            {     
                throw new System.Exception("checking if login is for the next day, but server time is not yet initialized");
            }                
            
            DateTime dateTimeCurrent = networking.currentDate;
            Debug.Log("rewards compare: currentdate: " + dateTimeCurrent.ToString("d"));

            if(dateTimeOldLogin.Date < dateTimeCurrent.Date)                    
            {
                return true;
            }                       
            
            return false;
        }

    }
}
