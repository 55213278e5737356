/*
 * Sets up the pre-battle critter selection screen for a quest stage and, when the player presses
 * start, hands a filled-in battle configuration to the battle scene. On registration the mediator
 * subscribes to view and global signals, then runs a coroutine that rolls all stage rewards into
 * the shared battleConfig, preloads critter prefabs for both sides into the critter selection
 * asset manager, and only then initialises the view. Starting a battle checks the selection count
 * and action points, pays the AP cost either through the networking service or locally, copies the
 * chosen player critters and the stage enemies into the battle roster, and dispatches the scene
 * transition. Tutorial state is advanced at fixed points: after preloading, on critter clicks and
 * when the player tries to close the window.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using SimpleJSON;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

namespace zalsario
{
	public class BattleCritterSelectionMediator : Mediator
	{
		[Inject]
		public BattleCritterSelectionView view{ get; set; } 
		[Inject]
		public IQuestManager questManager{ get; set; } 
		[Inject]
		public IQuestConfig questConfig{ get; set; } 
		[Inject]
		public IBattleConfig battleConfig { get; set; }
		[Inject]
		public IPlayer player { get; set; }
		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings{ get; set; }

		[Inject]
		public ErrInsufficientAPSignal errInsufficientAP { get; set; }
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition { get; set; }
		[Inject]
		public LoadCritterProfileWindowSignal loadCritterProfile { get; set; }
		[Inject]
		public ShowCommonUISignal showCommonUISignal { get; set; }
		[Inject]
		public ITutorial tutorial { get; set; }
		[Inject]
		public StartIntroSignal startIntro { get; set; }
		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
		[Inject]
		public IAssistant assistant { get; set; }
		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }
		[Inject]
		public ShowAssistantSignal showAssistant { get; set; }
		[Inject]
		public IGameEventMetricsManager metricsManager { get; set; }
		[Inject]
		public HighlightButtonSignal highlightButton { get; set; }
		[Inject]
		public LoadPreloaderSignal loadPreloader { get; set; }
		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get; set; }
		[Inject]
		public ShowQuestStageSignal showQuestSignal { get; set; }
		[Inject]
		public GarbageCollectionSignal garbageCollection { get; set; }
		[Inject]
		public IEventScheduler eventScheduler { get; set; }
		[Inject]
		public IGameEventManager gameEventManager { get; set; }
		[Inject]
		public NavigationArrowSignal navArrowSignal { get; set; }
		[Inject]
		public DisableArrowsSignal disableArrowSignal { get; set; }
		[Inject]
		public IAssetBundleManager assetBundleManager {get;set;}
		[Inject]
		public ICritterSelectionAssetManager critterSelectionAssetManager {get;set;}
		/// <summary>
		/// Every listener added here is removed in OnRemove. The init coroutine is started last so
		/// the handlers are in place before the view reports that loading has finished.
		/// </summary>
		public override void OnRegister ()
		{
			highlightButton.AddListener(OnHighlightButton);
			navArrowSignal.AddListener(ShowStartArrow);
			disableArrowSignal.AddListener(DisableArrow);
			view.clickCritterBtnSignal.AddListener(OnClickCritterBtn);
			view.closeWindowSignal.AddListener (OnCloseCritterSelectionWindow);
			view.startBattleSignal.AddListener (OnStartBattle);
			view.noCritterPressStart.AddListener (NoCritterSelectedWarning);
			view.finishedLoadingCrittersSignal.AddListener(OnPreloadCompCrittersFinished);
			view.multiCritterSelectionView.onPressTime.AddListener(view.OnPressTime);
			StartCoroutine(InitInOrder());

		}
		/// <summary>
		/// Besides undoing the subscriptions, this shows the quest stage again and clears the
		/// cached critter assets, so prefabs loaded for this screen are not kept after it closes.
		/// </summary>
		public override void OnRemove ()
		{
			highlightButton.RemoveListener(OnHighlightButton);
			navArrowSignal.RemoveListener(ShowStartArrow);
			disableArrowSignal.RemoveListener(DisableArrow);
			view.clickCritterBtnSignal.RemoveListener(OnClickCritterBtn);
			view.closeWindowSignal.RemoveListener (OnCloseCritterSelectionWindow);		
			view.startBattleSignal.RemoveListener (OnStartBattle);
			view.noCritterPressStart.RemoveListener (NoCritterSelectedWarning);
			view.finishedLoadingCrittersSignal.RemoveListener(OnPreloadCompCrittersFinished);
			view.multiCritterSelectionView.onPressTime.RemoveListener(view.OnPressTime);

			showQuestSignal.Dispatch();
			critterSelectionAssetManager.CleanAll();
		}
		/// <summary>
		/// The order matters. Rewards are written into battleConfig before view.init receives
		/// battleConfig.rewards, and view.init waits for the preload coroutine so the view finds
		/// the critter assets already cached. InitializeBattleRewards throws if no stage background
		/// is set; the exception ends the coroutine, and the view is then never initialised.
		/// </summary>
		IEnumerator InitInOrder()
		{
			view.OnUpdateGameSettings(gameSettings);
			player.ArrangeCritters ();
			InitializeBattleRewards();

			//start preload asset bundles
			yield return StartCoroutine(PreloadAssetBundles());
			view.init(questManager, battleConfig.rewards, battleConfig, critterSelectionAssetManager);
		}
		/// <summary>
		/// Runs when the view finishes loading critters. It removes the preloader in every case. In
		/// the tutorial it moves the status from QUEST_BATTLE_PREP to QUEST_BATTLE_PREP2, which is
		/// the status OnClickCritterBtn checks.
		/// </summary>
		void OnPreloadCompCrittersFinished()
		{
			unloadPreloader.Dispatch();
			if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_BATTLE_PREP)
			{
				startIntro.Dispatch();
				tutorial.tutorialStatus = TUTORIAL_STATUS.QUEST_BATTLE_PREP2;
			}
		}
		void OnClickCritterBtn(bool isCritterSelected)
		{
			if(isCritterSelected)
			{
				// Because the status is not changed here, each selecting click made while still in
				// QUEST_BATTLE_PREP2 dispatches the intro again.
				if(!gameSettings.isTutorialFinished && tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_BATTLE_PREP2)
				{
					startIntro.Dispatch();
				}
			}
		}
		/// <summary>
		/// Every failure path resets isStartClickedAlready and removes the preloader, so the start
		/// button can be pressed again.
		/// </summary>
		void OnStartBattle()
		{
			loadPreloader.Dispatch("noText",PRELOADER_TYPE.PART_SCREEN);
			OnHighlightButton("none");
			player.critterBattleSize = view.multiCritterSelectionView.selectedCritterIndices.Length;
			if(player.critterBattleSize <= 0)
			{
				view.isStartClickedAlready = false;
				unloadPreloader.Dispatch();
				Debug.Log("safety check, player hasn't assigned any critters yet for quest battle, cancelling start quest battle request");
				return;
			}

			// The stage cost is read from the [region][stage] table. For example, with a cost of 5
			// and 3 AP the start is refused and the insufficient-AP flow opens.
			if(player.actionPoints < QuestLookup.StageAPCost[questManager.currentRegion][questManager.currentStage])
			{
				view.isStartClickedAlready = false;
				unloadPreloader.Dispatch();
				errInsufficientAP.Dispatch(ENERGY_ITEM_TYPE.FULL_RESTORE);

				return;
			}
			// With networking loaded, the payment is confirmed asynchronously in OnCheckQuestAP.
			// CallMetrics still runs straight away, before that reply arrives.
			if(gameSettings.isNetworkLoaded)
			{
				networking.ReduceAP(networking.user.userName, QuestLookup.StageAPCost[questManager.currentRegion][questManager.currentStage], OnCheckQuestAP);
			}
			else
			{
				ConfirmAPPayment();
			}
			CallMetrics();
		}
		/// <summary>
		/// The server reply is JSON with "resp_bool" held as a string. bool.Parse accepts only
		/// "true" or "false" in any letter case and throws on anything else.
		/// </summary>
		void OnCheckQuestAP(string result, object data)
		{
			JObject jsonObject = JObject.Parse(result);
			bool isSuccess = bool.Parse( (string)jsonObject["resp_bool"] );

			if(isSuccess)
			{
				ConfirmAPPayment();
			}
			else
			{
				view.isStartClickedAlready = false;
				unloadPreloader.Dispatch();
				errInsufficientAP.Dispatch(ENERGY_ITEM_TYPE.FULL_RESTORE);
			}
		}
		/// <summary>
		/// Deducts the same stage cost locally, whether or not the server already approved it, and
		/// tells listeners that player data changed before the roster is built.
		/// </summary>
		void ConfirmAPPayment()
		{
			player.actionPoints -= QuestLookup.StageAPCost[questManager.currentRegion][questManager.currentStage];
			playerDataUpdated.Dispatch();
			ContinueStartQuestBattle();
		}

		/// <summary>
		/// Only region 0, stage 0 keeps the real tutorial flag; every other stage runs the battle
		/// as if the tutorial were finished.
		/// </summary>
		void ContinueStartQuestBattle()
		{
			if(!gameSettings.isTutorialFinished && questManager.currentStage == 0 && questManager.currentRegion == 0)
			{
				battleConfig.isTutorialFinished = gameSettings.isTutorialFinished;
			}
			else
			{
				battleConfig.isTutorialFinished = true;
			}
			// Roster index 1 holds the enemy side and index 0 the player's side. The critters
			// array is created with two empty slots and is not filled here.
			battleConfig.critters = new ICritter[2];
			battleConfig.crittersRoster = new ICritter[2][];
			battleConfig.crittersRoster[1] = new ICritter[questManager.currentStageEnemyCritters.Length];
			for(int i =0; i < questManager.currentStageEnemyCritters.Length; i++)
			{
				battleConfig.crittersRoster[1][i] = questManager.currentStageEnemyCritters[i];
			}
			// critterBattleSize was set in OnStartBattle from the view's selected indices, so each
			// index maps a selection slot to a position in player.critters.
			battleConfig.crittersRoster[0] = new ICritter[player.critterBattleSize];
			for(int i =0; i < player.critterBattleSize; i++)
			{
				battleConfig.crittersRoster[0][i] = player.critters[view.multiCritterSelectionView.selectedCritterIndices[i]];
			}

			enterSceneTransition.Dispatch("battle", false);
		}
		/// <summary>
		/// During the tutorial the window cannot be closed, and only a warning is shown. In the
		/// QUEST_BATTLE_SHOW_LOOTS status the handler subscribes once to the assistant's hide
		/// event. It then changes the status, so later close attempts do not subscribe again.
		/// </summary>
		void OnCloseCritterSelectionWindow()
		{
			if(!gameSettings.isTutorialFinished)
			{
				showAssistant.Dispatch("We can't run away from this battle.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,ASSISTANT_NPC.AVA);
				if(tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_BATTLE_SHOW_LOOTS)
				{

					assistant.HideEvent += OnHideAssistant;
					tutorial.tutorialStatus = TUTORIAL_STATUS.PAUSE_ON_VS;
				}
			}
			else
			{
				// Clearing this static flag before destroying the window lets the region view be
				// shown again.
				QuestRegionView.hasRegion = false;
				Destroy(gameObject);
			}
		}
		/// <summary>
		/// Unsubscribes itself first, so the tutorial step runs only once even if the assistant is
		/// hidden again.
		/// </summary>
		void OnHideAssistant()
		{
			assistant.HideEvent -= OnHideAssistant;
			hideAssistant.Dispatch();
			tutorial.tutorialStatus = TUTORIAL_STATUS.BEFORE_BATTLE;
			startIntro.Dispatch();

		}
		/// <summary>
		/// Builds a fresh BattleRewards on every call and fills it from the stage lookup tables
		/// indexed by [currentRegion][currentStage]. Random rolls decide items, coins, rubies and
		/// event drops. Before the tutorial ends, stage 0 always grants one fixed token entry.
		/// </summary>
		void InitializeBattleRewards()
		{
			if(string.IsNullOrEmpty(battleConfig.stageBackground))
			{
				throw new UnityException("please assign a stage background beforehand" );
			}
			// The long-to-int cast keeps only the low 32 bits of the tick count, so the seed can
			// be negative.
			battleConfig.randomSeed = (int)System.DateTime.UtcNow.Ticks;
			battleConfig.isFirstBattle = true;
			battleConfig.battleType = BATTLE_TYPE.QUEST;
			battleConfig.isPlayerOnLeftSide = true;
			battleConfig.rewards = new BattleRewards();
			if(!gameSettings.isTutorialFinished)
			{
				int[] _critterTokens = new int[1];
				_critterTokens[0] = 4;
				if(questManager.currentStage == 0)
				{
					battleConfig.rewards.critterTokens = _critterTokens; 
				}
				else
				{
					battleConfig.rewards.critterTokens = ComputeTokenRewards();
				}
				battleConfig.rewards.coins = ComputeCoinRewards();
				battleConfig.rewards.rubies = ComputeRubyRewards();
				battleConfig.rewards.exp = ComputeCritterExpRewards();
				battleConfig.rewards.newCritters = ComputeNewCritterRewards(); 
			} 
			else
			{
				battleConfig.rewards.coins = ComputeCoinRewards();
				battleConfig.rewards.rubies = ComputeRubyRewards();
				battleConfig.rewards.exp = ComputeCritterExpRewards();
				battleConfig.rewards.critterTokens = ComputeTokenRewards();
				battleConfig.rewards.newCritters = ComputeNewCritterRewards();
			}
			//use this [r][s] convention  for getting stage rewards and monster lookups
			//determining which item was picked
			FOOD_TYPE[] _itemRewards = QuestLookup.StageItemReward[questManager.currentRegion][questManager.currentStage];
			int[][] _itemQty = new int[_itemRewards.Length][];

			for(int i =0; i < _itemQty.Length; i++)
			{
				_itemQty[i] = new int[2];
				_itemQty[i][0] = (int)_itemRewards[i];
				//determining quantity: 20 percent chance of getting the item, and the quantity depends on the max drop qty,
				//from 1 to max qty

				if(UnityEngine.Random.Range(0,100f) > 80)
				{

					// Range(0,100f) returns a float from 0 to 100, so only rolls above 80 grant
					// items, about 20 percent of the time. The int overload excludes its upper
					// bound, so with a max quantity of 3 the quantity is 1, 2 or 3.
					_itemQty[i][1] = UnityEngine.Random.Range(1,QuestLookup.StageItemRewardMaxQty[questManager.currentRegion][questManager.currentStage][i] + 1);
				}
				else
				{
					_itemQty[i][1] = 0;
				}
			}

			// test for eventds
			if (gameSettings.isTutorialFinished && GameEventManager.isEventsEnabled == true)
			{
				//eventual eventitems
				List<string[]> eventItems = new List<string[]>();
				//eventual eventDrops
				List<string[]> eventDrops = new List<string[]>();

				// Boss battle
				IModelGameEvent[] activeBossBattleEvents = gameEventManager.GetActiveGameEvent("Boss_Battle");

				// Each active boss event applies only when both its region and stage parameters
				// match the current stage.
				for(int i = 0; i < activeBossBattleEvents.Length; ++i)
				{
			            IModelGameEvent activeBossBattleEvent = activeBossBattleEvents[i];

					if (Convert.ToInt32(activeBossBattleEvent.eventParams["region"]) == questManager.currentRegion &&
						Convert.ToInt32(activeBossBattleEvent.eventParams["stage"]) == questManager.currentStage)
					{
						IModelPlayerEventDataItem playerEventData;

						// With claimonce set, the event is skipped once the player's event data
						// marks it as claimed. Without player data, it is still rolled.
						if (activeBossBattleEvent.eventParams.ContainsKey("claimonce") && Convert.ToBoolean(activeBossBattleEvent.eventParams["claimonce"]) == true)
						{
							playerEventData = gameEventManager.GetPlayerEventDataForEventId(Convert.ToInt32(activeBossBattleEvent.eventId));
							if (playerEventData != null && Convert.ToBoolean(playerEventData.eventParams["claimed"]) == true)
							{
								continue;
							}
						}

						string[][] eventRewards = activeBossBattleEvents[i].eventParams["rewards"] as string[][];
						string[] chance = activeBossBattleEvent.eventParams["chance"] as string[];

						// Reward tiers are tried in order, and each one tried is added to
						// eventDrops. The first tier whose roll falls below its chance is the only
						// one added to eventItems, and later tiers are not tried. For example,
						// with chances [10,30] and rolls 50 then 20, tier 0 fails and tier 1 wins.
						string[][] array = new string[eventRewards.Length][];
						bool chanceExhausted = false;
						for(int j = 0; j < array.Length;++j)
						{
							array[j] = new string[3];
							int threshold = Convert.ToInt32(chance[j]);

							if (!chanceExhausted)
							{
								array[j][0] = eventRewards[j][0];
								array[j][1] = eventRewards[j][1];
								array[j][2] = eventRewards[j][2];
								eventDrops.Add(array[j]);

								if (UnityEngine.Random.Range(0f,100f) < threshold)
								{
									chanceExhausted = true;
									eventItems.Add(array[j]);
								}
								else
								{

									// array[j] is the same array already added to eventDrops, so
									// setting these fields to "0" also changes that entry in
									// eventDrops.
									array[j][0] = "0";
									array[j][1] = "0";

								}
							}
						}

					}
				}

				// Relics items
				IModelGameEvent[] activeRelicsBattleEvent = gameEventManager.GetActiveGameEvent("collect_n_relics_at_regions");

           		for(int i = 0; i < activeRelicsBattleEvent.Length; ++i)
           		{	
           			IModelGameEvent podEvent = activeRelicsBattleEvent[i];
					Debug.Log("ANOTHER GAME EVENT!!");
					string[] regions = podEvent.eventParams["region"] as string[];
            		string[] collectionCompleteCount = podEvent.eventParams["rewardcount"] as string[];
            		
            		// Relic events apply only while the running server time lies inside the
            		// event's start and end timestamps.
            		if(NetworkingOnlineTicker.runningServerTime >= Convert.ToInt64(activeRelicsBattleEvent[i].timeStampStart) && NetworkingOnlineTicker.runningServerTime <= Convert.ToInt64(activeRelicsBattleEvent[i].timeStampEnd))
            		{

    					for(int j = 0; j < regions.Length; j++)
    					{
							Debug.Log(podEvent.eventParams["rewardcount"]);

    						if(Convert.ToInt32(regions[j]) == questManager.currentRegion)
    						{
    							Debug.Log(regions[j] + " " + questManager.currentRegion + " " + j);
    							IModelPlayerEventDataItem playerEventData = gameEventManager.GetPlayerEventDataForEventId(Convert.ToInt32(podEvent.eventId));

    							// rewardcount holds one limit per region entry. Once the player's
    							// "collected" count for this region reaches that limit, no relic
    							// tier is rolled.
    							int collectionLimitPerRound = Convert.ToInt32(collectionCompleteCount[j]);
    							int currentRegionCollectionCount = 0;

    							if(playerEventData != null && playerEventData.eventParams.ContainsKey("collected" + questManager.currentRegion))
    							{
    								currentRegionCollectionCount = Convert.ToInt32(playerEventData.eventParams["collected" + questManager.currentRegion]);
    							}
    
			    				string[][][] eventRewards = podEvent.eventParams["rewards"] as string[][][];
								string[] chance = podEvent.eventParams["chance"] as string[];

								string[][] array = new string[eventRewards[j].Length][];
								bool chanceExhausted = false;
								// Here a tier wins when the roll is above its chance value. For
								// example, with chance 70 a roll of 85 wins. After a win, later
								// tiers are not added to eventDrops.
								for(int k = 0; k < array.Length;++k)
								{
									array[k] = new string[3];
									int threshold = Convert.ToInt32(chance[k]);

									if (!chanceExhausted && currentRegionCollectionCount < collectionLimitPerRound)
									{
										array[k] = eventRewards[j][k];
										eventDrops.Add(array[k]);

										if (UnityEngine.Random.Range(0f,100f) > threshold)
										{
											chanceExhausted = true;
											Debug.Log(array[k][0] + " " + array[k][1] + " " + array[k][2]);
											eventItems.Add(array[k]);
										}
									}
								}
    						}
    						else
    						{
    							Debug.Log("NOT CURRENT REGION");
    						}
    					}
            		}
           		}

				//pass on eventItems and eventDrops list as array to our battleConfig.rewards 
				battleConfig.rewards.eventDrops = eventDrops.ToArray();
				// These arrays are set only when the tutorial is finished and events are enabled;
				// otherwise the event fields stay as the new BattleRewards left them.
				battleConfig.rewards.eventItems = eventItems.ToArray();
			}
	

			//parse for null quantity
			//remove those items having null quantities.
			List<int[]> nonZeroItems = new List<int[]>(_itemQty);
			// Decrementing i after RemoveAt keeps the index on the element that shifted into the
			// removed slot. For example, with quantities [0,0,2], both zeros are removed and [2]
			// remains.
			for(int i = 0; i < nonZeroItems.Count; i++)
			{
				if(nonZeroItems[i][1] <= 0)
				{
					nonZeroItems.RemoveAt(i);
					i--;
				}
			}

			battleConfig.rewards.items = nonZeroItems.ToArray();

			FOOD_TYPE[] _droppableItemRewards = QuestLookup.StageDroppableItemReward[questManager.currentRegion][questManager.currentStage];
			int[][] _droppableItemQty = new int[_droppableItemRewards.Length][];

			for(int i =0; i < _droppableItemQty.Length; i++)
			{
				_droppableItemQty[i] = new int[2];
				_droppableItemQty[i][0] = (int)_droppableItemRewards[i];
				//determining quantity: 20 percent chance of getting the item, and the quantity depends on the max drop qty,
				//from 1 to max qty

				if(UnityEngine.Random.Range(0f,100f) > 80f)
				{
					// This uses the same 20 percent roll and 1-to-max quantity as the stage items,
					// but entries with zero quantity are kept in droppableItems.
					_droppableItemQty[i][1] = UnityEngine.Random.Range(1,QuestLookup.StageDroppableItemRewardMaxQty[questManager.currentRegion][questManager.currentStage][i] + 1);
				}
				else
				{
					_droppableItemQty[i][1] = 0;
				}
			}


			//assigning droppable item rewards
			battleConfig.rewards.droppableItems = _droppableItemQty;
			//currently this is unused, put a place holder code, as this would determine whether the player would
			//be able to get a droppable item drop.
			battleConfig.hasDroppableItems = false;
			//currently this is unused, put a place holder code, can be used when the battle gets the critter down to critical health
			//it has an alotted chance to drop a food item.
			battleConfig.droppableItemRate = 0f;


		}
		int ComputeCoinRewards()
		{
			// The deviation is a float from -10 to 10.1 percent, rounded to whole coins. For
			// example, a base of 200 with a roll of 5 gives 200 + 10 = 210.
			int _coins = QuestLookup.StageCoinReward[questManager.currentRegion][questManager.currentStage];
			//calculate random coin rewards, plus or minus or a 10 percent deviation to the original stage coin rewards.
			_coins += Mathf.RoundToInt( (_coins) * UnityEngine.Random.Range(-10f,10.1f)/100);
			return _coins;
		}
		int ComputeRubyRewards()
		{
			int _rubies;
			// For these settings a ruby drops when the roll exceeds 90, about 10 percent of the
			// time. Otherwise it drops above 99, about 1 percent of the time. The result is always
			// 0 or 1.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                _rubies = (UnityEngine.Random.Range(0f,100f) > 90f) ? 1 : 0;
            }
            else
            {
                _rubies = (UnityEngine.Random.Range(0f,100f) > 99f) ? 1 : 0;
            }
            return _rubies;
		}
		int ComputeCritterExpRewards()
		{
			return QuestLookup.StageExpReward[questManager.currentRegion][questManager.currentStage];
		}
		string[] ComputeNewCritterRewards()
		{
			return QuestLookup.StageSpecificCritterReward[questManager.currentRegion][questManager.currentStage];
		}
		int[] ComputeTokenRewards()
		{
			List<int> _newCritterTokens = new List<int>();
			//only stages that are boss level has critter tokens
			if(IsBossStage(questManager.currentRegion,questManager.currentStage))
			{
				//only If the stage hasn't been attempted yet
				if(!IsCurrentStageAlreadyPlayed())
				{
					//determines the critter token rewards based on the region
					switch(questManager.currentRegion)
					{
						// Regions 0 and 1 give token A, regions 2 to 4 give B, and regions 5 to 7
						// give C. Any other region falls back to A. The list stays empty for
						// stages that are not boss stages or are already finished.
						case 0:
						case 1:
						_newCritterTokens.Add( (int)CRITTERTOKEN_TYPE.A );
						break;

						case 2:
						case 3:
						case 4:
						_newCritterTokens.Add( (int)CRITTERTOKEN_TYPE.B );
						break;

						case 5:
						case 6:
						case 7:
						_newCritterTokens.Add( (int)CRITTERTOKEN_TYPE.C );
						break;

						default:
						_newCritterTokens.Add( (int)CRITTERTOKEN_TYPE.A );
						break;
					}
				}

			}

			return _newCritterTokens.ToArray();
			
		}
			
		/// <summary>
		/// The boss stage is the last entry in the region's stage name list. For example, with 10
		/// names, stage 9 is the boss.
		/// </summary>
		bool IsBossStage(int realm,int stage)
		{
			return ( (QuestLookup.QuestStageNames[realm].Length - 1) == stage );
		}
		/// <summary>
		/// Compares the saved progress for the current [region][stage] with the finished marker.
		/// Any other progress value counts as not yet played.
		/// </summary>
		bool IsCurrentStageAlreadyPlayed()
		{
			return ( (questConfig.progress[questManager.currentRegion][questManager.currentStage] == QuestLookup.STAGE_PROG_FINISHED) );
		}
		/// <summary>
		/// Records the quest start and played-quest events for every start. For one corporate
		/// setting it also tracks each selected critter's type, the stage retry count and the
		/// region battle count. The selected indices are read from a MultiCritterSelectionPageBase
		/// found in the scene, not from this view.
		/// </summary>
		void CallMetrics()
		{
			string _regionName = QuestLookup.QuestRegionNames[questManager.currentRegion];
			metricsManager.RegisterActionByUser(GAME_EVENTS.QUEST_PROGRESS_START, _regionName,questManager.currentStage, string.Empty);
			metricsManager.RegisterActionByUser(GAME_EVENTS.PLAYED_QUEST, _regionName + " STAGE: " + questManager.currentStage,questManager.currentStage, string.Empty);
			MultiCritterSelectionPageBase multiCritterSelectionPageBase = GameObject.FindObjectOfType<MultiCritterSelectionPageBase>();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				for (int i = 0; i < multiCritterSelectionPageBase.multiCritterSelectionView.selectedCritterIndices.Length; ++i)
				{
					var critterSelected = player.critters[multiCritterSelectionPageBase.multiCritterSelectionView.selectedCritterIndices[i]];

					var animonsterUsedParams = new Dictionary<string, string>();
					animonsterUsedParams.Add("animonsterUsed", critterSelected.type);
					metricsManager.OmniataTrackEvent("Used AniMonster in Battle", animonsterUsedParams, player);
				}

				var currentBattleConfig = GameObject.FindObjectOfType<BattleCritterSelectionView>().battleConfig;

				var currentRegion = currentBattleConfig.currentRegion;
				var currentStage = currentBattleConfig.currentStage;

				//retry count... 
				if (player.currentStageRetryCount >= 0 && player.IsStageLatestPlayerProgress(currentRegion, currentStage))
				{
					//first attempt would have a value of -1
					player.currentStageRetryCount = player.currentStageRetryCount + 1;

					Debug.Log("Stage retry count!: " + player.currentStageRetryCount);

					// The retry count is sent to the server only when it is already at least 0 and
					// the stage is the player's latest progress. The reply is ignored.
					networking.UpdatePlayer(player, UpdatePlayerCallback);
				}

				//event battle count
				for (int j = 0; j < player.questProgress.Length; ++j)
				{
					// Adds one to battleCountForRegion for each stage of the current region whose
					// progress value is 1. For example, a row [1,1,0] adds 2.
					for (int k = 0; k < player.questProgress[j].Length; ++k)
					{
						if (player.questProgress[j][k] == 1 && j == currentRegion)
						{
							player.battleCountForRegion = player.battleCountForRegion + 1;
						}
					}
				}
			}
		}

		void UpdatePlayerCallback(string str, System.Object obj)
		{

		}
		
		void OnHighlightButton(string button)
		{
			view.OnHighlightButton(button);
		}
		void NoCritterSelectedWarning()
		{
			// The same warning is shown with a creature name that depends on the corporate
			// setting.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
            	showAssistant.Dispatch("We can't start without at least one creature!", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,ASSISTANT_NPC.AVA);
            }
            else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
            	showAssistant.Dispatch("We can't start without at least one animonster!", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,ASSISTANT_NPC.AVA);
            }
            else
            {
            	showAssistant.Dispatch("We can't start without at least one critter!", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,ASSISTANT_NPC.AVA);
            }
		}
		void ShowStartArrow()
		{
			view.ShowArrowStart();
		}
		void DisableArrow()
		{
			view.DisAbleArrows();
		}

		/// <summary>
		/// Shared between the bundle-loaded callback and LoadAssetsFromAssetBundles. It first holds
		/// the loaded bundle, which ends the wait loop, and is then reused for the asset taken from
		/// that bundle.
		/// </summary>
		UnityEngine.Object assetBundleGenericObject;
        /// <summary>
        /// Gathers player critters first and the stage enemies after them into one array, then
        /// loads their prefabs from bundles or from Resources. Duplicate types are loaded only
        /// once, because each loader skips keys already in the cache.
        /// </summary>
        public IEnumerator PreloadAssetBundles()
        {
			//create a list for all critters on the player's side and enemy side
			Critter[] critterList = new Critter[player.critters.Length  + questManager.currentStageEnemyCritters.Length];
			player.critters.CopyTo(critterList, 0);
			questManager.currentStageEnemyCritters.CopyTo(critterList, player.critters.Length);

            if(AssetBundleManager.useAssetBundles)
            {
				//run async asset bundle loading (if there are asset bundles for the criterta
	            yield return StartCoroutine(LoadAssetsFromAssetBundles(critterList));
            }
            else
            {
				//go to resource folder to load assets if applicable (if there are some for the critters)
	            yield return StartCoroutine(LoadAssets(critterList));
            }
			
        }
		/// <summary>
		/// Caches prefabs keyed by the lookup's type. Resources.Load is synchronous, so the single
		/// yield only defers completion by one frame.
		/// </summary>
		IEnumerator LoadAssets(Critter[] critterList)
		{
			for(int i = 0;i < critterList.Length; ++i)
			{
				ICritterTypeLookup _critterTypeLookup = CritterLookup.CritterReference(critterList[i].type);

				//check if hash key already exists in dictionary
				if(!critterSelectionAssetManager.assets.ContainsKey(_critterTypeLookup.type))
				{
					critterSelectionAssetManager.assets.Add(_critterTypeLookup.type,Resources.Load<GameObject>(_critterTypeLookup.urlGameObject));
				}
			}

			yield return null;
		}
		/// <summary>
		/// The cache here is keyed by the prefab path, and an entry that is present but null is
		/// loaded again. Each critter waits for its bundle before moving on, so bundles are loaded
		/// one after another and at most one frame passes per critter.
		/// </summary>
		IEnumerator LoadAssetsFromAssetBundles(Critter[] critterList)
		{
			yield return null;

			for(int i = 0;i < critterList.Length; ++i)
			{
				// Reset before each request so the wait loop below pauses until
				// HandleOnAssetBundleLoaded stores the new bundle.
				assetBundleGenericObject = null;
				ICritterTypeLookup _critterTypeLookup = CritterLookup.CritterReference(critterList[i].type);

				string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(_critterTypeLookup.abGOFileName);
				string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(_critterTypeLookup.urlGameObject);

				//check if hash key already exists in dictionary
				if(!critterSelectionAssetManager.assets.ContainsKey(_critterTypeLookup.urlGameObject) || critterSelectionAssetManager.assets[_critterTypeLookup.urlGameObject] == null)
				{
					assetBundleManager.LoadLocalAssetBundle(urlGameObjectAssetBundle,this,HandleOnAssetBundleLoaded);

					while(assetBundleGenericObject == null)
					{
						yield return null;
					}
		
					assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlGameObjectAssetBundle,urlGameObjectAsset,typeof(GameObject)); //we query for the asset (with its mame) from the loaded AsssetBundleRequest

					if(assetBundleGenericObject == null)
					{
						throw new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file");
					}
					if(critterSelectionAssetManager.assets.ContainsKey(_critterTypeLookup.urlGameObject))
					{
						critterSelectionAssetManager.assets[_critterTypeLookup.urlGameObject] = assetBundleGenericObject;
					}
					else
					{
						critterSelectionAssetManager.assets.Add(_critterTypeLookup.urlGameObject,assetBundleGenericObject);
					}

					AssetBundle abGO = assetBundleManager.GetLoadedAssetBundle(urlGameObjectAssetBundle);
					assetBundleManager.UnloadLocalAssetBundle(abGO,false);
					//after getting the asset from the asset bundle, we unload the loaded asset bundle.
				}

				yield return null;
			}
		}
		/// <summary>
		/// Callback for LoadLocalAssetBundle. It throws if no bundle came back, which leaves the
		/// waiting loop without a value. Otherwise it stores the first bundle, which lets the
		/// preloading coroutine continue.
		/// </summary>
		internal void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e)
		{
			if(e.assetBundles.Length == 0)
			{
				throw new UnityException("could not load preload local asset bundle for battle");
			}
			assetBundleGenericObject = e.assetBundles[0];
		}

	}
}
