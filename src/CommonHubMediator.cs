/*
 * Mediator that links the shared hub view (navigation buttons, currencies, AP/PP timers,
 * achievement icon and assistant notices) to app-wide signals and services. OnRegister wires
 * handlers to injected signals and to the view's button signals, copies settings into the view
 * and, once the tutorial is done, dispatches a player-data update; OnRemove detaches the same set.
 * Each player-data update disables the hub and then re-enables it, except on the first update in a
 * UIContext, where an asynchronous login fetch may cost a critter some points after a long
 * absence. The static flags isFirstLoginSadnessCheck and isCheckingSadness are shared by every
 * instance and keep the hub disabled until that fetch returns. Notice methods show assistant
 * dialogue and attach a close handler to assistant.HideEvent, which detaches itself when it runs.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using AssemblyCSharp;
namespace zalsario
{
    public class CommonHubMediator : Mediator
    {
        //fix for network spam
        public static bool isFirstLoginSadnessCheck = true;
        public bool isAPTimerRunning;
        public bool isPPTimerRunning;
        public static long serverAPSaveDeltaTime;
        /// <summary>
        /// Static; true from the moment the absence check starts until its network callback
        /// finishes, and while true, player-data updates leave the hub disabled.
        /// </summary>
        public static bool isCheckingSadness;
        /// <summary>
        /// The framework injects these properties before OnRegister runs, so every handler below
        /// can use them.
        /// </summary>
        [Inject] 
        public CommonHubView view{ get; set; }
        [Inject]
        public EnterSceneTransitionSignal enterSceneTransition { get; set;}
        [Inject]
        public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set;}
        [Inject]
        public LoadShopWindowSignal loadShop { get; set;}
        [Inject]
        public PlayerDataUpdatedSignal playerDataUpdated { get; set;}
        [Inject]
        public ExitSceneTransitionSignal finishedLoadingContexts { get; set;}
        [Inject]
        public IPlayer player { get; set;}
        [Inject]
        public IGameSettingsModel gameSettings { get; set;}
        [Inject]
        public BackButtonCommonSignal backBtnClick { get; set; }
        /// <summary>
        /// Bound under the "Networking" name; the same instance supplies the connection state,
        /// friend count, login fetch and previous login info used below.
        /// </summary>
        [Inject("Networking")] 
        public INetworking networking { get; set; }

        [Inject] 
        public ShowAssistantSignal showAssistant {get;set;}
        [Inject] 
        public IAssistant assistant {get;set;}

        [Inject] 
        public HideAssistantSignal hideAssistant { get; set;}
        
        [Inject] 
        public ShowCommonUISignal showCommonUISignal { get; set;}
        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set;}

        [Inject]
        public OnShowAchievementsPageSignal showAchievementsSignal { get; set; }

        [Inject]
        public HideScrollMenuUIAnimatedSignal hideScrollAndMenu { get; set; }

        [Inject]
        public ReleaseButtonLockSignal releaseButtonLockSignal { get; set; }

        [Inject]
        public ForceCommonUIUpdateCurrenciesSignal forceCommonUIUpdateCurrenciesSignal {get;set;}

        [Inject]
        public EnableMainHubSignal enableMainHubSignal { get; set;}
        [Inject]
        public DisableMainHubSignal disableMainHubSignal { get; set;}

        /// <summary>
        /// Holds the context this mediator belongs to; OnRecievePlayerDetailsSignal runs the
        /// first-login absence check only when it is a UIContext.
        /// </summary>
        [Inject(ContextKeys.CONTEXT)]
		public IContext contex { get; set;}

        [Inject]
        public HighlightButtonSignal highlightButton { get; set; }

        [Inject]
        public EnableCommonUISignal enableCommonUI { get; set; }
        [Inject]
        public SoundEffectSignal soundEffect { get; set; }
        [Inject]
        public DisableCritterSignal disablecritter { get; set; }
        
        [Inject]
        public EnableCommonUIBottomSignal enableCommonUIBottomSignal { get; set;}
        
        [Inject] 
        public IQuestManager questManager { get; set; }

        [Inject]
        public ShowApTimerSignal showApTimer { get; set; }

        [Inject]
        public ShowPpTimerSignal showPpTimer { get; set; }

        [Inject]
        public HideApTimerSignal hideApTimer { get; set; }

        [Inject]
        public IGameEventMetricsManager metricsManager { get; set; }

        [Inject]
        public IPlayeraAchievementsManager apm {get;set;}

        [Inject]
        public UpdateScrollNotifSignal updateScrollNotif {get;set;}

        [Inject]
        public DisableAchievementIcon disableAchievements { get; set; }

        [Inject]
        public EnableAchievementIcon enableAChievements { get; set; }

        [Inject]
        public HideMenuScroll hideMenuScroll { get; set; }

        [Inject]
        public OnCommonScrollHideAnimFinishedSignal onCommonScrollHideAnimFinishedSignal { get; set; }

        [Inject]
        public OnCommonScrollHideShowFinishedSignal onCommonScrollShowAnimFinishedSignal { get; set; }

        [Inject]
        public SetButtonLockSignal lockButtonOnCommonSignal { get; set; }

        [Inject]
        public ForceLockCommonUISignal forceLockCommonUISignal { get; set; }

        [Inject]
        public ForceUnlockCommonUISignal forceUnlockCommonUISignal { get; set; }

        [Inject]
        public HidePpTimerSignal hidePpTimer { get; set; }



        [Inject]
        public NavigationArrowSignal navArrowSignal { get; set; }
        [Inject]
        public DisableArrowsSignal disableArrowSignal { get; set; }

        #region POPUP
        [Inject]
        public LoadPopUpSignal loadPopUpSignal { get; set; }
        [Inject]
        public IGameSettingsModel gameSettingsModel { get; set; }
        #endregion

        [Inject]
        public LoadPreloaderSignal loadPreloaderSignal {get;set;}

        [Inject]
        public PlayerIsInactiveSignal playerIsInactiveSignal { get; set; }
        [Inject]
        public GUIClickedSignal guiClickedSignal { get; set; }

        [Inject]
        public TickerPausedSignal tickerPausedSignal { get; set; }
        [Inject]
        public CoverCommonUISignal coverCommonUISignal {get;set;}
        /// <summary>
        /// Subscriptions made here are undone one by one in OnRemove; a listener added here but not
        /// removed there stays attached to the shared signal after this mediator goes away.
        /// </summary>
        public override void OnRegister()
        {
            // Attached before the tutorial branch below dispatches playerDataUpdated, so that
            // dispatch reaches OnRecievePlayerDetailsSignal.
            playerDataUpdated.AddListener(OnRecievePlayerDetailsSignal);
            finishedLoadingContexts.AddListener(OnFinishedLoadingContext);
            highlightButton.AddListener (OnHighlightButton);
            enableCommonUI.AddListener (OnEnableUI);
            showCommonUISignal.AddListener (OnShowUI);
            hideCommonUISignal.AddListener (OnHideUI);

            enableCommonUIBottomSignal.AddListener(OnEnableBottomUI);

            updateScrollNotif.AddListener(OnUpdateScrollNotif);

            //set the timer active
            showApTimer.AddListener(ShowApTimer);
            hideApTimer.AddListener(HideApTimer);

            // View button signals are routed to private handlers that turn clicks into scene
            // transitions or other app signals.
            view.homeBtnSignal.AddListener (OnClickHome); 
            view.shopBtnSignal.AddListener (OnClickShop); 
            view.settingsBtnSignal.AddListener (OnClickSettings);  
            view.energyShopSignal.AddListener (OnEnergyShopShortcut);  
            view.rubyShopSignal.AddListener (OnEnergyRubyShortcut);  

            view.stableBtnSignal.AddListener (OnClickStable); 
            view.backBtnSignal.AddListener (OnClickBackButton);  
            view.campBtnSignal.AddListener (OnClickCamp);  
            view.questBtnSignal.AddListener (OnClickQuest);  
            view.shrineBtnSignal.AddListener (OnClickShrine);  
            view.trainingBtnSignal.AddListener (OnClickTraining);  
            view.bestiaryBtnSignal.AddListener (OnClickBestiary);  
            view.pvpBtnSignal.AddListener(OnClickPVP);
            view.campAchievementSignal.AddListener(ShowAchievements);
            view.loadPopUpSignal.AddListener(ShowPopUp);

            releaseButtonLockSignal.AddListener(ReleaseButtonLock);

            disableAchievements.AddListener(DisableAchievements);
            enableAChievements.AddListener(EnableAchievements);

            lockButtonOnCommonSignal.AddListener(LockButtons);
            forceLockCommonUISignal.AddListener(ForceLockButtons);
            forceUnlockCommonUISignal.AddListener(ForceUnlockButtons);
            forceCommonUIUpdateCurrenciesSignal.AddListener(ForceUpdateCurrencies);

            hideScrollAndMenu.AddListener(HideMenuAnimated);

            // Dispatched only after ShowApTimer has been attached to showApTimer, so the AP timer
            // is shown as soon as the mediator registers.
            showApTimer.Dispatch();

            // The view needs the active context and tutorial state before init runs in the branch
            // below.
            view.activeContext = gameSettings.activeContext;
            view.isTutorialFinished = gameSettings.isTutorialFinished;
            
             
            // Same sequence as OnFinishedLore: lock the hub, rebuild the view, then dispatch a
            // player-data update, which ends in OnRecievePlayerDetailsSignal re-enabling the hub
            // or starting the absence check.
            if(gameSettings.isTutorialFinished)
            {
                disableMainHubSignal.Dispatch();
                view.DisableView();
                view.init();
                playerDataUpdated.Dispatch();
                // Builds a label from the region in progress plus " Level: " and sends the level
                // number as a separate value.
                metricsManager.RegisterActionByUser(GAME_EVENTS.CURRENT_QUEST,player.GetCurrentRegionInProgress() +" Level: ", player.GetCurrentLevelInRegionInProgress(), "");

            }
            
            
            // Achievement hooks are attached only when the service exists and the network is
            // connected; otherwise OnUpdateAchievements is never attached here.
            if(apm!=null && networking.isConnected)
            {
                apm.onUpdate += OnUpdateAchievements;
                // Feeds the current Facebook friend count into the FRIENDS achievement dependency.
                apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.FRIENDS,networking.netFacebookInstance.fbFriends.Count,true);
            }
            
            

            hideMenuScroll.AddListener(HideScroll);
            // The view's own methods are used as listeners, so the scroll animation-finished
            // signals go straight to the view.
            onCommonScrollHideAnimFinishedSignal.AddListener(view.OnScrollCloseAnimFinished);
            onCommonScrollShowAnimFinishedSignal.AddListener(view.OnScrollOpenAnimFinished);

            navArrowSignal.AddListener(ShowNavArrow);
            disableArrowSignal.AddListener(DisableArrow);

            coverCommonUISignal.AddListener(view.CoverCommonUI);

            // Inactivity highlighting is wired only for the TELNOTIX setting; OnRemove checks the
            // same condition so it detaches exactly what was attached.
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                playerIsInactiveSignal.AddListener(PlayerInactivityHandler);
                guiClickedSignal.AddListener(StopMainMenuThrobbing);
            }
        }

        /// <summary>
        /// Called when the player is reported inactive; highlights the main menu button until the
        /// next GUI click.
        /// </summary>
        private void PlayerInactivityHandler() {
            view.HighLightMainMenuButton();
        }

        /// <summary>
        /// Called on any GUI click; turns off the highlight that PlayerInactivityHandler set.
        /// </summary>
        private void StopMainMenuThrobbing() {
            view.UnhighLightMainMenuButton();
        }


        private void LockButtons()
        {
            view.LockButtonLockSignal();
        }
        /// <summary>
        /// Uses the same DisableView call that the player-data path uses to lock the hub, and
        /// ForceUnlockButtons uses EnableView, so a later player-data update can undo a forced
        /// lock.
        /// </summary>
        private void ForceLockButtons()
        {
            view.DisableView();
        }
        private void ForceUnlockButtons()
        {
            view.EnableView();
        }

        /// <summary>
        /// Forwards popup requests from the view only under the LANTEVIA setting; under any other
        /// setting the request is dropped.
        /// </summary>
        private void ShowPopUp(POPUP_TYPE type,bool shouldDelay)
        {
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA)
            {
                loadPopUpSignal.Dispatch(type,shouldDelay);   
            }
        }

        private void ForceUpdateCurrencies()
        {
            view.UpdateCurrencies(player);
        }
        /// <summary>
        /// Hides the PP timer and clears the PvP flag, then detaches every listener that OnRegister
        /// attached.
        /// </summary>
        public override void OnRemove()
        {
            hidePpTimer.Dispatch();
            view.isPvp = false;
            playerDataUpdated.RemoveListener (OnRecievePlayerDetailsSignal);
            finishedLoadingContexts.RemoveListener (OnFinishedLoadingContext);
            highlightButton.RemoveListener (OnHighlightButton);
            enableCommonUI.RemoveListener (OnEnableUI);
            showCommonUISignal.RemoveListener(OnShowUI);
            hideCommonUISignal.RemoveListener(OnHideUI);
            enableCommonUIBottomSignal.RemoveListener(OnEnableBottomUI);
            view.homeBtnSignal.RemoveListener (OnClickHome);
            view.shopBtnSignal.RemoveListener (OnClickShop);  
            view.settingsBtnSignal.RemoveListener (OnClickSettings);  
            view.energyShopSignal.RemoveListener (OnEnergyShopShortcut);  
            view.rubyShopSignal.RemoveListener (OnEnergyRubyShortcut);  

            view.stableBtnSignal.RemoveListener (OnClickStable); 
            view.backBtnSignal.RemoveListener (OnClickBackButton);  
            view.campBtnSignal.RemoveListener (OnClickCamp);  
            view.questBtnSignal.RemoveListener (OnClickQuest);
            view.trainingBtnSignal.RemoveListener (OnClickTraining);  
            view.bestiaryBtnSignal.RemoveListener (OnClickBestiary);   
            view.pvpBtnSignal.RemoveListener(OnClickPVP); 
            disableAchievements.RemoveListener(DisableAchievements);
            enableAChievements.RemoveListener(EnableAchievements);
            releaseButtonLockSignal.RemoveListener(ReleaseButtonLock);
            view.shrineBtnSignal.RemoveListener (OnClickShrine);
            view.campAchievementSignal.RemoveListener(ShowAchievements);
            view.loadPopUpSignal.RemoveListener(ShowPopUp);
            hideScrollAndMenu.RemoveListener(HideMenuAnimated);
            
            updateScrollNotif.RemoveListener(OnUpdateScrollNotif);

            lockButtonOnCommonSignal.RemoveListener(LockButtons);

            forceLockCommonUISignal.RemoveListener(ForceLockButtons);
            forceUnlockCommonUISignal.RemoveListener(ForceUnlockButtons);

            forceCommonUIUpdateCurrenciesSignal.RemoveListener(ForceUpdateCurrencies);

            hideMenuScroll.RemoveListener(HideScroll);

            apm.onUpdate-=OnUpdateAchievements;

            onCommonScrollHideAnimFinishedSignal.RemoveListener(view.OnScrollCloseAnimFinished);
            onCommonScrollShowAnimFinishedSignal.RemoveListener(view.OnScrollOpenAnimFinished);
            showApTimer.RemoveListener(ShowApTimer);
            hideApTimer.RemoveListener(HideApTimer);


            navArrowSignal.RemoveListener(ShowNavArrow);
            disableArrowSignal.RemoveListener(DisableArrow);

            coverCommonUISignal.RemoveListener(view.CoverCommonUI);

            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                playerIsInactiveSignal.RemoveListener(PlayerInactivityHandler);
                guiClickedSignal.RemoveListener(StopMainMenuThrobbing);
            }
        }

        /// <summary>
        /// Rebuilds the view so the scroll notification state is drawn again.
        /// </summary>
        private void OnUpdateScrollNotif()
        {
            view.init();
        }

        /// <summary>
        /// Locks the hub and rebuilds the view, then lets the player-data update decide when to
        /// unlock it.
        /// </summary>
        private void OnFinishedLore()
        {
            disableMainHubSignal.Dispatch();
            view.DisableView();
            view.init();
            playerDataUpdated.Dispatch();
        }
        
        /// <summary>
        /// Ignored while this game object is inactive. Otherwise the hub is always disabled and
        /// currencies refreshed first; whether it is enabled again right away depends on the
        /// context and the absence-check flags below.
        /// </summary>
        private void OnRecievePlayerDetailsSignal()
        {
        	if (!base.gameObject.activeSelf)
        		return;
            
        	disableMainHubSignal.Dispatch();
            view.DisableView();
            view.UpdateCurrencies(player);

            // Outside a UIContext the hub is re-enabled at once, and no absence check ever runs.
            if (contex is UIContext) 
            {
                // Only the first update in a UIContext reaches here; the check starts only if the
                // network data is loaded, the player owns at least one critter and the tutorial is
                // done, and the hub then stays disabled until OnGetLoginNetPlayerInfoSadness
                // re-enables it.
                if(isFirstLoginSadnessCheck)
                {
                	isFirstLoginSadnessCheck=false;
                	if ((gameSettings.isNetworkLoaded) && (player.critters.Length>=1) && (gameSettings.isTutorialFinished)) {
                        isCheckingSadness = true;
                        CheckSadness ();
                        isFirstLoginSadnessCheck = false;
                    } else {

                        enableMainHubSignal.Dispatch();
                        view.EnableView();
                    }
                }
                else
                {
                    // Later updates leave the hub disabled while the check is still pending, so a
                    // refresh cannot unlock it early.
                    if(!isCheckingSadness)
                    {
                        enableMainHubSignal.Dispatch();
                        view.EnableView();
                    }
                }
            } 
            else 
            {
                enableMainHubSignal.Dispatch();
                view.EnableView();
            }
        }


        /// <summary>
        /// Asynchronous; the result arrives in OnGetLoginNetPlayerInfoSadness.
        /// </summary>
        private void CheckSadness()
        {
             
            networking.GetNetPlayerInfo(OnGetLoginNetPlayerInfoSadness);
          
        }

        /// <summary>
        /// Reads the first JSON document in the App42 storage result as the current login info and
        /// compares its last-login timestamp with the last-save timestamp of the earlier login
        /// info. A longer absence sets a higher percent chance that one critter loses points.
        /// Whatever the outcome, it ends by clearing isCheckingSadness and enabling the hub.
        /// </summary>
        private void OnGetLoginNetPlayerInfoSadness(string result, object data)
        {
            string jsonDoc = ((com.shephertz.app42.paas.sdk.csharp.storage.Storage)data).GetJsonDocList()[0].jsonDoc;

            var jsonResult = JsonReader.Deserialize<CCNetPlayerInfo>(jsonDoc);


            CCNetPlayerInfo oldPlayerInfo = networking.oldLoginPlayerInfo;


            // With no earlier login info there is nothing to compare, so the penalty is skipped
            // and the method goes straight to re-enabling the hub.
            if(oldPlayerInfo!=null)
            {
                long newPlayerTimestamp = Convert.ToInt64(jsonResult.timeStampLastLogin);
                long oldPlayerTimestamp = Convert.ToInt64(oldPlayerInfo.timeStampLastSave);

                long diff = newPlayerTimestamp-oldPlayerTimestamp;

                // The timestamp difference is treated as seconds; for example, a diff of 100000
                // gives 27.77 and floors to 27 hours.
                long diffInHours = (long)Math.Floor(diff/3600f);


                
                if(diffInHours >0)
                {
                	Debug.Log("player has been offline for "+diffInHours +" hours");
                    // Halves the hours, rounds and clamps to 0..100. Math.Round rounds halves to
                    // even, so 27 hours gives 13.5, which rounds to 14, and 1 hour gives 0.5,
                    // which rounds to 0.
                    int hoursOver2 = (int)Math.Max(0,Math.Min(100,Math.Round(diffInHours/2.0f)));

                    int sadness = 0;

                    Debug.Log ("player sadness is " + hoursOver2);
                    // Bands on the halved value give percent odds: up to 12 gives 0, 13–24 gives
                    // 1, 25–36 gives 2, 37–48 gives 3, 49–75 gives 5, and above 75 gives 10. In
                    // the 27-hour example, 14 gives 1.
                    if(hoursOver2 <=12)
                    {
                        sadness = 0;
                    }
                    else if(hoursOver2>12 && hoursOver2<=24)
                    {
                        sadness = 1;
                    }
                    else if(hoursOver2 >24 && hoursOver2 <=36)
                    {
                        sadness = 2;
                    }
                    else if(hoursOver2>36 && hoursOver2 <=48)
                    {
                        sadness = 3;
                    }
                    else if(hoursOver2>48 && hoursOver2 <=75)
                    {
                        sadness =5;
                    }
                    else if(hoursOver2 >75)
                    {
                        sadness  = 10;
                    }

                    // The integer overload excludes the upper bound, so chance is 0..100 (101
                    // values). chance <= sadness then hits sadness+1 of them, which means even
                    // sadness 0 triggers when chance is 0.
                    int chance = UnityEngine.Random.Range(0,101);


                    if(chance <= sadness)
                    {
                    	
                        Debug.LogWarning("aw, one of your critters ran away...");

                        //pick a critter

                        ICritter critter = null;

                        // Collects indices of juvenile or adult critters so the penalty prefers
                        // them over critters in other phases.
                        List<int> pickableCritters = new List<int>();
                        
                        for (int i = 0; i < player.critters.Length; i++) 
                        {
                            
                            ICritter c = player.critters[i];
                            
                            string walkPhase = c.GetMaturity();
                            if(walkPhase.Equals("juvenile") || walkPhase.Equals("adult")){
                                
                                pickableCritters.Add(i);
                            }
                        }
                        
                        // With no juvenile or adult critter, any critter is picked at random; the
                        // caller has already required at least one critter.
                        if(pickableCritters.Count==0)
                        {
                            int i = UnityEngine.Random.Range(0, player.critters.Length);
                            critter = player.critters[i];
                        }
                        else
                        {

                            int i = UnityEngine.Random.Range(0, pickableCritters.Count);
                            critter = player.critters[pickableCritters[i]];
                        }
                        
                        // Juveniles lose 1–5 juvenile points. Every other critter, including a
                        // fallback pick in another phase, loses 5–15 adult points, because Range's
                        // upper bound is exclusive.
                        if(critter.GetMaturity().Equals("juvenile"))
                        {
                            int juvReduction = UnityEngine.Random.Range(1, 6);
                            critter.DecreaseJuvenilePoints(juvReduction);

                        }
                        else
                        {
                            int juvReduction = UnityEngine.Random.Range(5, 16);
                            critter.DecreaseAdultPoints(juvReduction);
                        }

                        // The dialogue text differs by setting only in the word used for the
                        // creatures.
                        if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                        {
                            showAssistant.Dispatch("Where have you been "+player.playerName+" ? Your creatures became worried about you. "+critter.name+" opted to go search for you everyday. Good thing you're back, "+critter.name+" seemed a little older from all the stress.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
                        }
                        else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                        {
                            showAssistant.Dispatch("Where have you been "+player.playerName+" ? Your Animonsters became worried about you. "+critter.name+" opted to go search for you everyday. Good thing you're back, "+critter.name+" seemed a little older from all the stress.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
                        }
                        else
                        {

                            showAssistant.Dispatch("Where have you been "+player.playerName+" ? Your critters became worried about you. "+critter.name+" opted to go search for you everyday. Good thing you're back, "+critter.name+" seemed a little older from all the stress.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
                        }
                    }
                }




            }
            

            // Clearing the flag before enabling lets later player-data updates unlock the hub
            // normally again.
            isCheckingSadness =false; 
            enableMainHubSignal.Dispatch();
            view.EnableView();
        }

        /// <summary>
        /// Runs after the scene contexts have loaded: it updates the active context, removes the
        /// intro cover, relocks and rebuilds the hub, and then applies any pending shrine
        /// highlight.
        /// </summary>
        private void OnFinishedLoadingContext()
        {
            view.activeContext = gameSettings.activeContext;
            view.RemoveCoverForIntro();

            OnFinishedLore();

            // One-shot request from the quest manager, cleared after it is shown so the highlight
            // is not repeated on the next load.
            if(questManager.highlightShrineButton)
            {
                view.OnHighlightButton("shrineNav");
                questManager.highlightShrineButton=false;
            }
        }

        /// <summary>
        /// Home and Camp both go to "ui_hub"; only the bestiary transition passes true as the
        /// second argument.
        /// </summary>
        private void OnClickHome()
        {
        	enterSceneTransition.Dispatch ("ui_hub",false);
        }
        
        /// <summary>
        /// Under TELNOTIX, each navigation handler dispatches tickerPausedSignal with false before
        /// it acts.
        /// </summary>
        private void OnClickShop()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
        	enterSceneTransition.Dispatch ("shop",false);
        }

        /// <summary>
        /// Settings does not change scene; it only hides the common UI, which in turn runs
        /// OnHideUI.
        /// </summary>
        private void OnClickSettings()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
            hideCommonUISignal.Dispatch();
        }

        private void OnClickStable()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
        	enterSceneTransition.Dispatch ("stable",false);
        }
        private void OnClickBestiary()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
                enterSceneTransition.Dispatch ("bestiary",true);
        }

        /// <summary>
        /// Opens the shop window on the requested item and disables the critter;
        /// OnEnergyRubyShortcut does exactly the same for the ruby button.
        /// </summary>
        private void OnEnergyShopShortcut(SHOP_ITEMS shopItem)
        {
        	loadShop.Dispatch (shopItem);
        	disablecritter.Dispatch ();
        }

        private void OnEnergyRubyShortcut(SHOP_ITEMS shopItem)
        {
        	loadShop.Dispatch (shopItem);
        	disablecritter.Dispatch ();
        }



        private void OnClickBackButton()
        {
        	backBtnClick.Dispatch ();
        }

        private void OnHighlightButton(string button)
        {
        	view.OnHighlightButton(button);
        }

        /// <summary>
        /// Ignored until the tutorial is finished; otherwise the flag is turned into the view's
        /// "enableAll" or "disableAll" highlight key.
        /// </summary>
        private void OnEnableUI(bool isEnable)
        {
            if (!gameSettings.isTutorialFinished)
                return;

        	if(isEnable)
        	{
        		view.OnHighlightButton("enableAll");
        	}
        	else
        	{
        		view.OnHighlightButton("disableAll");
        	}
        }


        private void OnClickCamp()
        {
            enterSceneTransition.Dispatch ("ui_hub",false);
        }

        private void OnClickTraining()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
                enterSceneTransition.Dispatch ("camp",false);
        }

        private void OnClickQuest()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
                enterSceneTransition.Dispatch ("quest",false);
        }

        private void OnClickShrine()
        {
            if(Networking.CorporateSettings== CORPORATE_SETTINGS.TELNOTIX) {
                tickerPausedSignal.Dispatch(false);
            }
                enterSceneTransition.Dispatch ("shrine",false);
        }

        /// <summary>
        /// Guests cannot open PvP. Otherwise the asset-bundle transition is used when bundles are
        /// enabled, and the plain scene transition when they are not.
        /// </summary>
        private void OnClickPVP()
        {
            if(Networking.staticIsGuest)
                return;

            if (AssetBundleManager.useAssetBundles) {
                enterABSceneTransitionSignal.Dispatch ("pvp", false);
            } else {
                enterSceneTransition.Dispatch ("pvp", false);
            }
        }

        /// <summary>
        /// Hides both AP and PP timers along with the view, so neither stays on screen while the UI
        /// is hidden.
        /// </summary>
        private void OnHideUI()
        {
            hideApTimer.Dispatch();
            hidePpTimer.Dispatch();
            view.Hide();
        }

        /// <summary>
        /// Shows the PP timer in PvP and the AP timer elsewhere, then reruns the player-data
        /// routine. That routine disables the hub and re-enables it, unless an absence check is
        /// still pending.
        /// </summary>
        private void OnShowUI()
        {
            if(view.isPvp)
            {  
                showPpTimer.Dispatch();
            }
            else
            {
                showApTimer.Dispatch();    
            }

            view.Show();

            OnRecievePlayerDetailsSignal();
        }

        /// <summary>
        /// Turns the flag into the view's "bottom" or "bottomnone" highlight key.
        /// </summary>
        private void OnEnableBottomUI(bool isEnabled)
        {
            if(isEnabled)
            {
                view.OnHighlightButton("bottom");
            }
            else
            {
                view.OnHighlightButton("bottomnone");
            }
        }

        private void ShowAchievements()
        {
            showAchievementsSignal.Dispatch();
        }

        private void HideMenuAnimated()
        {
            view.HideMenuAndHideScroll();
        }

        /// <summary>
        /// Each notice method below rechecks the view's notifications, shows the assistant dialogue
        /// and attaches a matching close handler to assistant.HideEvent.
        /// </summary>
        public void OnCritterStatusRan()
        {
            view.CheckNotif();
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
            {
                showAssistant.Dispatch("One of your creatures got so worried that it went out on its own to search for you! But no worries, it went home the moment it smelled you coming.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistant.Dispatch("One of your Animonsters got so worried that it went out on its own to search for you! But no worries, it went home the moment it smelled you coming.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else
            {

                showAssistant.Dispatch("One of your critters got so worried that it went out on its own to search for you! But no worries, it went home the moment it smelled you coming.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }

            // Attached after the dispatch; OnCritterStatusRanClose removes it so it runs only once
            // for this notice.
            assistant.HideEvent += OnCritterStatusRanClose;
        }

        public void OnCritterStatusFat()
        {
            view.CheckNotif();
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
            {
                showAssistant.Dispatch("Some of your creatures are getting fat from all the eating-without-training that has been going on. Get them back on shape now!",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistant.Dispatch("Some of your Animonsters are getting fat from all the eating-without-training that has been going on. Get them back on shape now!",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else
            {

                showAssistant.Dispatch("Some of your critters are getting fat from all the eating-without-training that has been going on. Get them back on shape now!",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }

            assistant.HideEvent += OnCritterStatusFatClose;
        }

        public void OnFullEnergy()
        {

            view.CheckNotif();
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
            {
                showAssistant.Dispatch("Energy is now full! You can now train your Creatures or go on a quest around Crittopia!",DIALOGUE_TYPE.ENCOURAGING,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);    
            }
            else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistant.Dispatch("Energy is now full! You can now train your Animonsters or go on a quest around Crittopia!",DIALOGUE_TYPE.ENCOURAGING,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else
            {

                showAssistant.Dispatch("Energy is now full! You can now train your Critters or go on a quest around Crittopia!",DIALOGUE_TYPE.ENCOURAGING,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            
            
            assistant.HideEvent += OnFullEnergyClose;
        }

        public void OnCritterStatusSad()
        {
            view.CheckNotif();
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO  )
            {

                showAssistant.Dispatch("Your creatures missed you! Time to catch up for lost times.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistant.Dispatch("Your Animonsters missed you! Time to catch up for lost times.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            else
            {

                showAssistant.Dispatch("Your critters missed you! Time to catch up for lost times.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            }
            assistant.HideEvent += OnCritterStatusSadClose;
        }

        /// <summary>
        /// The critter name comes from the view's hungryCritter field, so the view must set it
        /// before this runs; the stress and sick notices read stressedCritter and sickCritter the
        /// same way.
        /// </summary>
        public void OnCritterStatusHungry()
        {
            view.CheckNotif();
            showAssistant.Dispatch("You may have forgotten to feed "+view.hungryCritter+" after a rigorous training. The way it looks, it needs to be fed",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            assistant.HideEvent += OnCritterStatusHungryClose;
        }

        public void OnCritterStatusStress()
        {
            view.CheckNotif();
            showAssistant.Dispatch("Too much activity is taking a toll on "+view.stressedCritter+". You should have it rest a bit.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            assistant.HideEvent += OnCritterStatusStressClose;
        }
        public void OnCritterStatusSick()
        {
            view.CheckNotif();
            showAssistant.Dispatch(view.sickCritter+" has gotten ill because of extreme stress or hunger from the training and all. It needs medical attention ASAP.",DIALOGUE_TYPE.SAD,ASSISTANT_POSITION.MID,ASSISTANT_NPC.AVA);
            assistant.HideEvent += OnCritterStatusSickClose;
        }

        /// <summary>
        /// Close handlers mark the notice read on the player (only fat, ran-away, energy and sad
        /// do), detach themselves, hide the assistant and close the view's notice by index: 0 fat,
        /// 1 ran away, 2 energy, 3 sad, 4 hungry, 5 stress, 6 sick.
        /// </summary>
        private void OnCritterStatusFatClose()
        {  
            player.SetDoneReadingFat(true);
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusFatClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(0);
        }

        private void OnCritterStatusRanClose()
        {  
            player.SetDoneReadingRanaway(true);
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusRanClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(1);
        }

        private void OnFullEnergyClose()
        {  
            player.SetDoneReadingEnergy(true);
            view.CheckNotif();
            assistant.HideEvent -= OnFullEnergyClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(2);
        }

        private void OnCritterStatusSadClose()
        {  
            player.SetDoneReadingSad(true);
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusSadClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(3);
        }

        /// <summary>
        /// No done-reading flag is set for hungry, stress or sick; only the view's notice is
        /// closed.
        /// </summary>
        private void OnCritterStatusHungryClose()
        {  
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusHungryClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(4);
        }

        private void OnCritterStatusStressClose()
        {  
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusStressClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(5);
        }

        private void OnCritterStatusSickClose()
        {  
            view.CheckNotif();
            assistant.HideEvent -= OnCritterStatusSickClose;
            hideAssistant.Dispatch();
            view.CritterNotifClose(6);
        }

        /// <summary>
        /// The achievement icon shows the number of achievements that can currently be claimed.
        /// </summary>
        public void OnAvailableAchievementsWithEvent()
        {
            view.EnableAchievementIcon(apm.GetNumberOfClaimableAchievements());
        }

        /// <summary>
        /// Attached to the achievements service's onUpdate in OnRegister. It does nothing while
        /// offline, passes the service and networking to the view on every update, and shows the
        /// icon count only after the tutorial.
        /// </summary>
        public void OnUpdateAchievements()
        {
            if (!networking.isConnected) 
                return;

            //pass dependencies


            view.InitAchievementManager(apm);

            //networking
            view.InitNetworking(networking);

            if(gameSettings.isTutorialFinished)
            {
                view.EnableAchievementIcon(apm.GetNumberOfClaimableAchievements());

            }
        }

        /// <summary>
        /// The two achievement-icon signals toggle the view's achievement button.
        /// </summary>
        private void DisableAchievements()
        {
            view.DisableAchievement();
        }

        private void EnableAchievements()
        {
            view.EnableAchievement();
        }

        /// <summary>
        /// Releases the button lock that LockButtons set on the view.
        /// </summary>
        private void ReleaseButtonLock()
        {
            view.ReleaseButtonLockSignal ();
        }

        private void HideScroll()
        {
            view.HideMenuScroll();
        }

        
        #region timer
        /// <summary>
        /// The AP timer signals map to one view call with true or false; the PP timer is not
        /// handled by this mediator's listeners, only dispatched.
        /// </summary>
        private void ShowApTimer()
        {
            view.ShowAPTimer(true);
        }

        private void HideApTimer()
        {
            view.ShowAPTimer(false);

        }
        #endregion

        /// <summary>
        /// Shows the view's tutorial arrow; DisableArrow hides the arrows again.
        /// </summary>
        private void ShowNavArrow()
        {
            view.ShowTutorialArrow();
        }

        private void DisableArrow()
        {
            view.DisableArrows();
        }
    }
}
