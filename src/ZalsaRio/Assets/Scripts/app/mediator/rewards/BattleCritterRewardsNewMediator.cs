/*
 * Drives the quest rewards screen. On registration it syncs the player with the server and may
 * fetch and upload the player's event progress, and only then does it initialise the view with the
 * rewards manager, with a preloader shown during the network steps. Offline, the view is
 * initialised at once. When the player confirms, it leaves toward the quest map, the hub or a
 * tutorial intro, chosen by battle type, tutorial progress and corporate settings. Listeners added
 * on registration are removed on removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using JsonFx.Json;
using AssemblyCSharp;

namespace zalsario
{
	public class BattleCritterRewardsNewMediator : Mediator
	{
		/// <summary>
		/// Static, so it outlives this mediator; the exit path sets it to false whenever it goes to
		/// the quest scene.
		/// </summary>
		public static bool regionOnly = false;
		[Inject]
		public QuestBattleRewardsView view {get;set;}
		[Inject]
		public IBattleManager battleManager { get; set; }
		[Inject]
		public IBattleRewardsManagerNew rewardsManager{get;set;}
		[Inject]
		public NextRewardsSignal nextRewardsSignal {get;set;}
		[Inject]
		public IBattleConfig battleConfig {get;set;}
		[Inject]
		public IGameSettingsModel gameSettingsModel {get;set;}
		[Inject]
		public IPlayer player {get;set;}
		[Inject("Networking")]
		public INetworking networking{get;set;}
		[Inject]
		public StartIntroSignal startIntro{get;set;}
		[Inject]
		public IAssistant assistant{get;set;}
		[Inject]
		public HideAssistantSignal hideAssistant{get;set;}
		[Inject]
		public ITutorial tutorial { get; set; }
		[Inject]
		public IQuestManager questManager {get;set;}
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition{get;set;}
		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal{get;set;}
		[Inject]
		public TickerPausedSignal tickerPausedSignal{get;set;}
		[Inject]
		public IGameEventMetricsManager metricsManager{get;set;}
		[Inject]
		public IPlayeraAchievementsManager apm{get;set;}
		[Inject]
		public LoadPreloaderSignal loadPreloader{get;set;}
		[Inject]
		public UnloadPreloaderSignal unloadPreloader{get;set;}
		[Inject]
		public IGameEventManager gameEventManager{get;set;}
		[Inject]
		public LoadPopUpSignal loadPopUpSignal{get;set;}
		[Inject]
		public LoadRegionSignal loadRegionSignal{get;set;}
		[Inject]
		public LoadCover loadCover{get;set;}
		public override void OnRegister()
		{
			view.critterRewardsOkBtnSignal.AddListener(OnClickOk);
			view.critterLearnedSkillSignal.AddListener(OnCritterGainedSkill);
			view.learnSkill.AddListener(OnLearnSkill);


			// Online, the view is initialised later by OnUpdatePlayer, OnGetEventData or
			// OnUpdateRewards, and each of these also hides the preloader shown here.
			if(networking.isConnected)
			{
				metricsManager.RegisterActionByUser(GAME_EVENTS.EXP_GAINED, QuestBattleRewardsView.totalExpGainedPerBattle.ToString(), 0f, string.Empty);
				loadPreloader.Dispatch("noText",PRELOADER_TYPE.PART_SCREEN);
				networking.UpdatePlayer(player, OnUpdatePlayer);
			}
			else
			{
				// Offline, a guest player is still passed to UpdateGuestPlayer, and either way the
				// view opens immediately without a preloader.
				if (Networking.staticIsGuest){
					networking.UpdateGuestPlayer(player);
				}
				view.init(rewardsManager);
			}
		}
		public override void OnRemove()
		{
			view.critterRewardsOkBtnSignal.RemoveListener(OnClickOk);
			view.critterLearnedSkillSignal.RemoveListener(OnCritterGainedSkill);
			view.learnSkill.RemoveListener(OnLearnSkill);
		}

		/// <summary>
		/// Event data is fetched only when events are enabled, the tutorial is finished, the player
		/// won, a Boss_Battle or collect-relics event is active and the battle carries at least one
		/// event item; every other combination hides the preloader and opens the view.
		/// </summary>
		void OnUpdatePlayer(String result, object data)
		{
			if(GameEventManager.isEventsEnabled)
			{
				if(gameSettingsModel.isTutorialFinished)
				{    
					if(rewardsManager.isPlayerWon)
					{              

						IModelGameEvent[] ge = gameEventManager.GetActiveGameEvent("Boss_Battle");
						IModelGameEvent[] ge2 = gameEventManager.GetActiveGameEvent("collect_n_relics_at_regions");
						
						if(ge.Length >= 1 || ge2.Length >= 1)
						{
							if(battleConfig.rewards.eventItems != null && battleConfig.rewards.eventItems.Length > 0)
							{
								networking.GetPlayerEventData(player.playerName, OnGetEventData);
								// Returning keeps the view from opening twice, because the
								// event-data chain opens it at its end.
								return;
							}

						}
					}

					unloadPreloader.Dispatch();  
					Debug.Log("Updating player from quest result: "+result);
					view.init(rewardsManager);
					
				}
				else
				{
					unloadPreloader.Dispatch();  
					Debug.Log("Updating player from quest result: "+result);
					view.init(rewardsManager);
				}
			}
			else
			{
				unloadPreloader.Dispatch();  
				Debug.Log("Updating player from quest result: "+result);
				view.init(rewardsManager);
			}
		}

		/// <summary>
		/// Edits the local player event data in gameEventManager for the current region and stage,
		/// then uploads all of it, and the upload callback opens the view. The upload runs whenever
		/// events are enabled, even after a loss when nothing was changed.
		/// </summary>
		void OnGetEventData(String result, object data)
		{
			if(GameEventManager.isEventsEnabled)
			{
				if(rewardsManager.isPlayerWon)
				{

					//Active Event Boss Battle
					IModelGameEvent[] ge = gameEventManager.GetActiveGameEvent("Boss_Battle");
					for(int i = 0;i < ge.Length;i++)
					{
						// A boss event counts only when both its region and its stage equal the
						// quest manager's current ones.
						if(Convert.ToInt32(ge[i].eventParams["region"]) == questManager.currentRegion && Convert.ToInt32(ge[i].eventParams["stage"]) == questManager.currentStage)
						{
							if(ge[i].eventParams.ContainsKey("claimonce"))
							{
								if(Convert.ToBoolean(ge[i].eventParams["claimonce"]))
								{
									// For claim-once events, the first win creates an entry
									// holding claimed = "true"; an existing entry is left
									// unchanged.
									IModelPlayerEventDataItem getPed = gameEventManager.GetPlayerEventDataForEventId(Convert.ToInt32(ge[i].eventId));

									if(getPed == null)
									{
										ModelPlayerEventDataItem newPed1 = new ModelPlayerEventDataItem();
										newPed1.eventId = ge[i].eventId;
										newPed1.eventParams = new Dictionary<string, object>();
										newPed1.eventParams.Add("claimed","true");
										gameEventManager.InsertNewPlayerEventDataItem(newPed1);
									}
								}
							}
						}
					}

					//Active Event Collect N Relics
					IModelGameEvent[] ge1 = gameEventManager.GetActiveGameEvent("collect_n_relics_at_regions");
					for(int h = 0;h < ge1.Length;h++)
					{
						// Collect events list their regions as strings, and a stage of -1 matches
						// any stage.
						string[] regions = ge1[h].eventParams["region"] as string[];

						for(int i = 0;i < regions.Length;i++)
						{
							if(Convert.ToInt32(regions[i]) == questManager.currentRegion)
							{
								if(Convert.ToInt32(ge1[h].eventParams["stage"]) == questManager.currentStage || Convert.ToInt32(ge1[h].eventParams["stage"]) == -1)
								{	
									int collectVal;

									string[] rewardCount = ge1[h].eventParams["rewardcount"] as string[];
									int[] rewardCountInt = new int[rewardCount.Length];
									
									for (int j = 0; j < rewardCountInt.Length; j++) 
									{
										rewardCountInt[j] = Convert.ToInt32(rewardCount[j]);									
									}

									Debug.Log("======Current id: "+ge1[h].eventId);

									IModelPlayerEventDataItem getPed = gameEventManager.GetPlayerEventDataForEventId(Convert.ToInt32(ge1[h].eventId));
									
									Debug.Log(getPed);
									
									// Counting happens only when this battle carried event items.
									if(battleConfig.rewards.eventItems != null && battleConfig.rewards.eventItems.Length > 0)
									{
										// Counters are kept per region under "collected" plus the
										// region number, stored as strings. For region 3: no entry
										// yet creates one with collected3 = "1"; collected3 = "2"
										// with completed absent or false becomes "3"; with
										// completed true it stays "2".
										if(getPed == null)
										{
											collectVal = 1;

											ModelPlayerEventDataItem newPed = new ModelPlayerEventDataItem();
											newPed.eventId = ge1[h].eventId;
											newPed.eventParams = new Dictionary<string, object>();
											newPed.eventParams.Add("collected"+questManager.currentRegion, collectVal.ToString());
											gameEventManager.InsertNewPlayerEventDataItem(newPed);
										}
										else
										{
											if(getPed.eventParams.ContainsKey("collected"+questManager.currentRegion)) //if eventParams contains region
											{
												if(getPed.eventParams.ContainsKey("completed"))
												{
													if(Convert.ToBoolean(getPed.eventParams["completed"]))
													{
														//don't add to collected event counter
													}
													else
													{
														collectVal = Convert.ToInt32(getPed.eventParams["collected"+questManager.currentRegion]);
														collectVal++;
														
														getPed.eventParams["collected"+questManager.currentRegion] = collectVal.ToString();
													}
												}
												else
												{
													collectVal = Convert.ToInt32(getPed.eventParams["collected"+questManager.currentRegion]);
													collectVal++;
													
													getPed.eventParams["collected"+questManager.currentRegion] = collectVal.ToString();
												}
											}
											else
											{ 
												// An existing entry without this region's counter
												// gets one starting at 1.
												collectVal = 1;
												
												getPed.eventId = ge1[h].eventId;
												getPed.eventParams.Add("collected"+questManager.currentRegion, collectVal.ToString());
											}
										}
									}
								}
							}
						}

					}
				}
				
				// Uploads the whole playerEventData; OnUpdateRewards then hides the preloader and
				// opens the view.
				networking.UpdatePlayerEventData(gameEventManager.playerEventData, OnUpdateRewards);
			}
			else
			{
				unloadPreloader.Dispatch();  
				Debug.Log("Updating player from quest result: "+result);
				view.init(rewardsManager);
			}
		}

		/// <summary>
		/// Skill index 2 counts toward the second-skill achievement, and any other value counts
		/// toward the third.
		/// </summary>
		void OnLearnSkill(int x)
		{
			if(x == 2)
			{
				apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.SECOND_SKILL,1,false);
			}
			else
			{
				apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.THIRD_SKILL,1,false);
			}
		}

		void OnClickOk() {
			ExitRewards(); 
		}
		
		void ExitRewards () {
			ContinueExitRewards ();
		}
		
		private void OnCritterGainedSkill(ICritter critter, string critterSkillName) {}
		
		void OnUpdateRewards(String result, object data)
		{
			unloadPreloader.Dispatch();  
			Debug.Log("Updating player from quest result: "+result);
			view.init(rewardsManager);
		}
		
		/// <summary>
		/// Guest players' PlayerPrefs keys are prefixed with GuestData.GuestDataPrefix.
		/// </summary>
		private void ContinueExitRewards() {
			string guest = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
			// Unpauses the ticker first; only the stage 0 tutorial branch pauses it again while
			// the intro plays.
			tickerPausedSignal.Dispatch(false);
			if(battleConfig.battleType == BATTLE_TYPE.QUEST) {
				if(!gameSettingsModel.isTutorialFinished) {
					// During the tutorial the intro starts and the scene change is left to a
					// HideEvent handler: ExitTime for stage 0, ExitTime2 otherwise.
					if(questManager.currentStage == 0) {
						tickerPausedSignal.Dispatch(true);
						Debug.Log("post battle tutorial status: "+tutorial.tutorialStatus);
						startIntro.Dispatch();
						//saving the details of the intro
						assistant.HideEvent += ExitTime;
						
						// Stores a tutorial status whose value depends on the tutorial style; any
						// other style stores nothing.
						if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1){
							PlayerPrefs.SetInt (guest + "TutorialStatus",5);
							PlayerPrefs.Save();
						} else if(Tutorial.TutorialStyleMain == default(TUTORIAL_STYLE_MAIN)) {
							PlayerPrefs.SetInt (guest + "TutorialStatus",43);
							PlayerPrefs.Save();
						}
					}
					else{
						startIntro.Dispatch();
						assistant.HideEvent += ExitTime2;
					}
				}
				else
				{
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA){
						// Under LANTEVIA, a win at region 0 stage 4 goes to the hub with the
						// registration popup instead of the quest map. This happens only while the
						// plugin exists and is enabled and the player is neither registered nor
						// subscribed.
						if(questManager.currentRegion == 0 && questManager.currentStage == 4 && rewardsManager.isPlayerWon && LanteviaPluginView.Instance != null && !LanteviaPluginView.Instance.isPluginDisabled && !LanteviaPluginView.Instance.isRegistered() && !LanteviaPluginView.Instance.isSubscribed()) { 
							enterSceneTransition.Dispatch("ui_hub", false);
							loadPopUpSignal.Dispatch(POPUP_TYPE.REGISTRATION, true);
						} else {
							Debug.Log ("QUEST");
							loadCover.Dispatch();
							enterSceneTransition.Dispatch ("quest", true);
							regionOnly = false;
						}
					} else {
						Debug.Log ("QUEST");
						loadCover.Dispatch();
						enterSceneTransition.Dispatch ("quest", true);
						regionOnly = false;
					}
					
				}
			}
			else {
				// PVP and other non-quest battles return to the hub.
				enterSceneTransition.Dispatch("ui_hub", false);
			}
		}

		/// <summary>
		/// Unsubscribes itself so it runs once; the scene changes only if the tutorial counts as
		/// finished at that point.
		/// </summary>
		void ExitTime()
		{
			assistant.HideEvent -= ExitTime;
			if(gameSettingsModel.isTutorialFinished)
			{
				hideAssistant.Dispatch();
				enterSceneTransition.Dispatch("quest", false);
			}
		}
		void ExitTime2()
		{
			assistant.HideEvent -= ExitTime2;
			if(gameSettingsModel.isTutorialFinished)
			{
				hideAssistant.Dispatch();
				// The hub is entered through the asset-bundle transition when asset bundles are in
				// use.
				if(AssetBundleManager.useAssetBundles){
					enterABSceneTransitionSignal.Dispatch("ui_hub", false);
				}else {
					enterSceneTransition.Dispatch("ui_hub", false);
				}
			}
		}
	}
}
