/*
 * Configures injection so the battle can run on its own. When this is the first context, it binds
 * with CrossContext the networking, player, battle, assistant, quest, event and asset services and
 * signals. It also binds a battle config built in code from StandaloneBattleManager.critters at
 * level 20. The private helpers build that config: each critter is generated from its type and set
 * to the minimum experience of its level. Its stat points are then added level by level and
 * checked against a one-shot total.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace zalsario
{
		public class BattleStandaloneContext : SignalContext
		{
			public BattleStandaloneContext(MonoBehaviour contextView): base(contextView)
			{
			}
			
			protected override void mapBindings()
			{
				base.mapBindings();
				
				// Skipped when another context started first; in that case the StartSignal binding
				// at the end is the only binding this method adds beyond the base.
				if (Context.firstContext == this)
				{
					// These are two named bindings: injection points must use "Networking" or
					// "NetworkingPVP" to receive these instances.
					injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
					injectionBinder.Bind<INetworkingPVP>().To<NetworkingPVP>().ToSingleton().ToName("NetworkingPVP").CrossContext();
					injectionBinder.Bind<IPVPData>().To<PVPData>().ToSingleton().CrossContext();
					injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResetAppSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<NetworkingKickUserSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<TickerPausedSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext();					
					
					// ToValue binds the config object built right now, during mapBindings, so
					// every injection of IBattleConfig receives this one instance; a stat-point
					// mismatch thrown while building it propagates out of mapBindings.
					injectionBinder.Bind<IBattleConfig>().ToValue(CreateDummyBattleConfig()).ToSingleton().CrossContext();					
					injectionBinder.Bind<IBattleManager>().To<BattleManager>().ToSingleton().CrossContext(); 
					injectionBinder.Bind<StartJudgementSkillSelectionSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StopSkillCooldownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResumeSkillCooldownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResetSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<MakeCritterAttackSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StopSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResumeSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<HideBattleHighlightSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<BattleHighlightSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
					
					
					//CritterAnimated
					injectionBinder.Bind<CritterJumpUpSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<CritterJumpDownSignal>().ToSingleton().CrossContext();
					
					
					//BattleContext cross context signals
					injectionBinder.Bind<TapSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<SpeedUpBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ApplySkillDamageSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ApplyGFXSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndSkillAnimSignal>().ToSingleton().CrossContext(); 
					
					injectionBinder.Bind<ISoundManager>().To<SoundManager>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<SelectBattleCritterLineupSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IBattleRewardsManagerNew>().To<BattleRewardsManagerNew>().ToSingleton().CrossContext();
										
					injectionBinder.Bind<LoadPreloaderSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UnloadPreloaderSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<PreLoadBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<FinishedPreLoadBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<IBattleAssetManager>().To<BattleAssetManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<IAssetBundleManager>().To<AssetBundleManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<EnterSceneTransitionSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EnterABSceneTransitionSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<FinishedLoadingUIContextSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<BattleStageStartSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<BeginBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartBattleUpdateSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UpdateBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EnableBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<DisableBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleCountdownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ExitBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartMainMenuSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
					injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<DisplayItemSignal>().ToSingleton().CrossContext(); 
					injectionBinder.Bind<SoundEffectSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IGameEventMetricsManager>().To<GameEventMetricsManager>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IQuestManager>().To<QuestManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<IQuestAssetManager>().To<QuestAssetManager>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<UpdateQuestProgressSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext(); 
					// Unlike BattleContext, this context binds both the signal and its
					// battle-specific command whenever it is first, without checking for
					// MainContext.
					commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingBattleContextsCommand>();
					                                                                           
					injectionBinder.Bind<LoadMainContextNewSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<LoadSubContextsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext(); 
					
					injectionBinder.Bind<StandaloneBattleSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IPlayeraAchievementsManager>().To<PlayeraAchievementsManager>().ToSingleton().CrossContext();
					// Mediation bindings attach AssistantMediator to each AssistantView, and
					// further down EventSchedulerMediator to each EventSchedulerView, when those
					// views register with this context.
					mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
					
					injectionBinder.Bind<NetworkingMessageSignal>().ToSingleton().CrossContext();
					
					// These commands answer the load and unload signals bound above;
					// LoadMainContextNewCommand is what handles BattleStandaloneStartCommand's
					// request for the "battle" context.
					commandBinder.Bind<LoadMainContextNewSignal>().To<LoadMainContextNewCommand>(); 
					commandBinder.Bind<LoadSubContextsSignal>().To<LoadSubContextsCommand>();
					commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
					
					injectionBinder.Bind<ShowApTimerSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<HideApTimerSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<IGameEventManager>().To<GameEventManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<GameEventAddedSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<GameEventRemovedSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<CheckBossEvent>().ToSingleton().CrossContext();
					injectionBinder.Bind<CheckItemEvent>().ToSingleton().CrossContext();
					injectionBinder.Bind<IEventScheduler>().To<EventSchedulerManager>().ToSingleton().CrossContext();
					mediationBinder.Bind<EventSchedulerView>().To<EventSchedulerMediator>();
					
					injectionBinder.Bind<CritterOnGroundSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<CritterOnJumpDoneSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<MinigameInstantiateGFXSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<MinigameClearGFXSignal>().ToSingleton().CrossContext();
				}
				
				//BattleContext commands
				commandBinder.Bind<StartSignal>().To<BattleStandaloneStartCommand>();
				
			}
			
			protected override void postBindings()
			{
				base.postBindings();
			}	
			
			/// <summary>
			/// Builds a two-sided roster from the names in StandaloneBattleManager.critters, each
			/// critter at level 20, and fills the remaining fields with fixed values for a
			/// standalone battle.
			/// </summary>
			private BattleConfig CreateDummyBattleConfig()
			{
				BattleConfig battleConfig = new BattleConfig();
				
				battleConfig.crittersRoster = new ICritter[2][];
				// Both rows take their length from critters[0], so critters[1] must be at least
				// that long or the loop throws IndexOutOfRangeException.
				battleConfig.crittersRoster[0] = new ICritter[StandaloneBattleManager.critters[0].Length];
				battleConfig.crittersRoster[1] = new ICritter[StandaloneBattleManager.critters[0].Length];
				
				for (int i = 0; i < StandaloneBattleManager.critters[0].Length; i++)
				{
				
				string leftCritter = StandaloneBattleManager.critters[0][i];
				string rightCritter = StandaloneBattleManager.critters[1][i];
				
				// Each critter gets its own counter, which CreateSimulationCritter fills through
				// ref with the stat points its level should grant; AutoAllocateStatPoints then
				// checks that counter.
				int playerLvlUpStatPointsVal = 0;
				IBattleCritter tempLeftBattleCritter = CreateSimulationCritter(leftCritter, 20, ref playerLvlUpStatPointsVal);
				AutoAllocateStatPoints(tempLeftBattleCritter, playerLvlUpStatPointsVal);
				
				int netLvlUpStatPointsVal = 0;
				IBattleCritter tempRightBattleCritter = CreateSimulationCritter(rightCritter, 20, ref netLvlUpStatPointsVal);
				AutoAllocateStatPoints(tempRightBattleCritter, netLvlUpStatPointsVal);
				
				// Only the plain ICritter is stored in the config; the BattleCritter wrapper was
				// needed just to pass the critter through the helpers.
				battleConfig.crittersRoster[0][i] = tempLeftBattleCritter.critter;
				battleConfig.crittersRoster[1][i] = tempRightBattleCritter.critter;
				}
				
				battleConfig.stageBackground = "stage_el_nido";
				// Seeds from the current UTC ticks; in the default unchecked context the cast
				// keeps the low 32 bits, so the value varies per run and can be negative.
				battleConfig.randomSeed = (int) System.DateTime.UtcNow.Ticks;
				battleConfig.battleType = BATTLE_TYPE.STANDALONE;
				battleConfig.isPlayerOnLeftSide = false;
				battleConfig.isFirstBattle = true;
				
				battleConfig.rewards = new BattleRewards();
				battleConfig.rewards.coins = 1000;
				battleConfig.rewards.exp = 9000;
				battleConfig.rewards.items = new int[][] {new int[] {0, 1}};
				battleConfig.rewards.newCritters = new string[] {"Slendy", "Bendy"};
				battleConfig.rewards.critterTokens = new int[] {0, 1, 2};
				// This is an empty jagged array rather than null, so code reading droppableItems
				// can iterate it directly; drops are also turned off by the flag and the zero
				// rate.
				battleConfig.rewards.droppableItems = new int[0][];
				
				battleConfig.hasDroppableItems = false;
				
				battleConfig.droppableItemRate = 0f;
				
				return battleConfig;
			}
			
			/// <summary>
			/// Creates a critter of the given type with default stats, wraps it in a BattleCritter,
			/// and raises it to the given level, reporting that level's stat points through the ref
			/// argument.
			/// </summary>
			private IBattleCritter CreateSimulationCritter(string newSimCritterType, int level, ref int levelUpStatPointsVal)
			{
				ICritter critter = new Critter();
				critter.GenerateDefault(newSimCritterType);
				critter.ResetStatsToDefault();
				
				IBattleCritter battleCritter = new BattleCritter();
				
				// Only the critter argument is supplied and the other four are null, so the
				// wrapper here serves just to carry the critter.
				battleCritter.Init(null, null, critter, null, null);
				
				OnSelectCritterLevel(battleCritter.critter, level, ref levelUpStatPointsVal);
				
				return battleCritter;
			}
			
			/// <summary>
			/// Resets the critter's stats, adds the points for each level step from the minimum
			/// level up to its current level, and throws if the sum differs from the one-call total
			/// that UpdateLevelUpPointsToAllocate computed.
			/// </summary>
			private void AutoAllocateStatPoints(IBattleCritter lvlUpBattleCritter, int lvlUpStatPtsToAllocate)
			{
				// Stats are reset before any points are added, so the loop starts from default
				// values.
				lvlUpBattleCritter.critter.ResetStatsToDefault();
				
				ICritterTypeLookup lvlUpCritterRef = CritterLookup.CritterReference(lvlUpBattleCritter.critter.type);
				int minLevel = (int) CritterLookup.MinCritterLevel;
				int currLevel = CritterLookup.GetCritterLevel(lvlUpBattleCritter.critter.type, lvlUpBattleCritter.critter.experience);
				
				int lvlUpStatPointsVal = 0;
				// Each pass adds the points for one step, i to i+1. With a minimum level of 1 and
				// a current level of 20, the loop runs 19 times, from 1→2 through 19→20. If the
				// current level is not above the minimum, no points are added and the sum stays 0.
				for (int i = minLevel; i < currLevel; i++)
				{
					int incStatPointsVal = CritterLookup.GetStatPointsGainedPerRarity(lvlUpCritterRef.typeStarRating, i, i + 1);
					lvlUpBattleCritter.critter.AddStatPointsFromLevelUp(incStatPointsVal);
					lvlUpStatPointsVal += incStatPointsVal;
				}
				
				// The per-step sum must equal the total that GetStatPointsGainedPerRarity returned
				// for the whole range; a mismatch throws UnityException.
				if (lvlUpStatPointsVal != lvlUpStatPtsToAllocate)
				{
					throw new UnityException("auto allocate stat points count mismatch");
				}
			}
			
			/// <summary>
			/// Sets the critter to the lowest experience for the requested level, resets its stats,
			/// and writes that level's stat points into the ref argument.
			/// </summary>
			private void OnSelectCritterLevel(ICritter selectedCritter, int level, ref int levelUpStatPointsVal)
			{
				CritterSkillLookup critterSkillLookUp = new CritterSkillLookup();
				selectedCritter.experience = critterSkillLookUp.GetMinExpAtLevel(selectedCritter.type, level);
				
				selectedCritter.ResetStatsToDefault();
				
				UpdateLevelUpPointsToAllocate(selectedCritter, ref levelUpStatPointsVal);
			}
			
			/// <summary>
			/// Overwrites the ref value, rather than adding to it, with the stat points gained from
			/// the minimum level up to the level the critter's experience gives, using one lookup
			/// call.
			/// </summary>
			private void UpdateLevelUpPointsToAllocate(ICritter currCritter, ref int levelUpStatPointsVal)
			{
				ICritterTypeLookup currCritterRef = CritterLookup.CritterReference(currCritter.type);
				
				int minLevel = (int) CritterLookup.MinCritterLevel;
				// The level is derived back from experience, so the points match the level that
				// the experience actually yields.
				int currLevel = CritterLookup.GetCritterLevel(currCritter.type, currCritter.experience);
				
				levelUpStatPointsVal = CritterLookup.GetStatPointsGainedPerRarity(currCritterRef.typeStarRating, minLevel, currLevel);
			}
		}
}
