/*
 * Sets up dependency injection for the battle context. mapBindings first lets the base signal
 * context map its own bindings. Then, only when this context is the first one created, it
 * registers shared singletons, signals and some commands with CrossContext, so later contexts can
 * inject the same instances. The bindings after that block are mapped on every run: a local
 * quest-stage signal, a per-injection preloader, and the signal-to-command wiring for battle
 * start, preload, lineup selection and countdown end. postBindings only defers to the base.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace zalsario
{
		public class BattleContext : SignalContext
		{
			public BattleContext(MonoBehaviour contextView): base(contextView)
			{
			}
			
			protected override void mapBindings()
			{
				base.mapBindings();
				
				// When another context started first, this block is skipped, so the types it binds
				// must already be available cross-context from that earlier context for injection
				// here to succeed.
				if (Context.firstContext == this)
				{
					// ToSingleton with CrossContext shares one instance with every context created
					// later, so they all see the same settings, player and managers.
					injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();				
					injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext();
					// This is a named binding: injection points must ask for the name "Networking"
					// to receive this instance.
					injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
					
					injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();					
					injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();

					// Command bindings inside this block are made only when this context is the
					// first one, unlike the command bindings at the end of the method.
					commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
					commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();

					injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
					// LoadAssistantUISignal gets a command here but no injection binding in this
					// block.
					commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();			
					injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();		
					injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext(); 
					injectionBinder.Bind<UpdateQuestProgressSignal>().ToSingleton().CrossContext();
					
					//BattleContext cross context signals
					injectionBinder.Bind<FinishedPreLoadBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<SelectBattleCritterLineupSignal>().ToSingleton().CrossContext();
					
					
					injectionBinder.Bind<BattleStageStartSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<BeginBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleCountdownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartBattleUpdateSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UpdateBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EnableBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<DisableBattleUISignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ApplySkillDamageSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ApplyGFXSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndSkillAnimSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<BattleEndTweenSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleVictorySignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<EndBattleLossSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<NextRewardsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ExitBattleSignal>().ToSingleton().CrossContext();

					
					injectionBinder.Bind<SpeedUpBattleSignal>().ToSingleton().CrossContext();
					
					// When this context is first, these are the single asset manager and battle
					// manager that the battle commands receive, so stage, countdown and critter
					// placement share their state.
					injectionBinder.Bind<IBattleAssetManager>().To<BattleAssetManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<IBattleManager>().To<BattleManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<IBattleConfig>().To<BattleConfig>().ToSingleton().CrossContext();
					injectionBinder.Bind<ISoundManager>().To<SoundManager>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartJudgementSkillSelectionSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StopSkillCooldownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResumeSkillCooldownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResetSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<MakeCritterAttackSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<StopSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ResumeSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<HideBattleHighlightSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<IBattleRewardsManagerNew>().To<BattleRewardsManagerNew>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<TapSignal>().ToSingleton().CrossContext();
					
					
					injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
					injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
					injectionBinder.Bind<IQuestManager>().To<QuestManager>().ToSingleton().CrossContext();
								
					injectionBinder.Bind<LoadPreloaderSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<UnloadPreloaderSignal>().ToSingleton().CrossContext();

					injectionBinder.Bind<IAssetBundleManager>().To<AssetBundleManager>().ToSingleton().CrossContext();

					//App New Commands
					injectionBinder.Bind<LoadMainContextNewSignal>().ToSingleton().CrossContext();					
					commandBinder.Bind<LoadMainContextNewSignal>().To<LoadMainContextNewCommand>();
					injectionBinder.Bind<LoadSubContextsSignal>().ToSingleton().CrossContext();
					commandBinder.Bind<LoadSubContextsSignal>().To<LoadSubContextsCommand>();
					injectionBinder.Bind<ResetAppSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<NetworkingKickUserSignal>().ToSingleton().CrossContext();
					
					injectionBinder.Bind<EnterSceneTransitionSignal>().ToSingleton().CrossContext();
					//CritterAnimated
					injectionBinder.Bind<CritterJumpUpSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<CritterJumpDownSignal>().ToSingleton().CrossContext();
					injectionBinder.Bind<CritterOnGroundSignal>().ToSingleton().CrossContext();
				}
				
				// Bound without CrossContext, so this quest-stage signal stays local to this
				// context and is bound again for each BattleContext.
				injectionBinder.Bind<ShowQuestStageSignal>().ToSingleton();
				// There is no ToSingleton here, so each injection of IBattlePreLoader gets a new
				// BattlePreLoader.
				injectionBinder.Bind<IBattlePreLoader>().To<BattlePreLoader>();
				
				//BattleContext commands
				if (Context.firstContext is MainContext)
				{
					// The battle-specific command for finished context loading is mapped only when
					// the app started from MainContext; a BattleContext that is itself first gets
					// no such mapping here.
					commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingBattleContextsCommand>();
				}
				commandBinder.Bind<PreLoadBattleSignal>().To<PreLoadBattleCommand>();
				// Selecting the critter lineup commences the battle, and the end of the countdown
				// runs BeginBattleCommand, which starts the battle manager.
				commandBinder.Bind<SelectBattleCritterLineupSignal>().To<CommenceBattleCommand>();
				commandBinder.Bind<EndBattleCountdownSignal>().To<BeginBattleCommand>();
				// StartSignal is dispatched when the context launches, so this runs
				// BattleStartCommand for this context.
				commandBinder.Bind<StartSignal>().To<BattleStartCommand>();
			}
			
			/// <summary>
			/// Adds nothing beyond the base post-binding step.
			/// </summary>
			protected override void postBindings()
			{
				base.postBindings();
			}	
		}
}
