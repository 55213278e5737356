/*
 * This signal context sets up the quest scene. If it is the first context created, it builds and
 * binds, across contexts, the settings model, player, named networking service, quest and battle
 * managers, assistant and many signals, so the quest can run on its own. If another context came
 * first, the quest commands rely on that context to provide these bindings. Every instance maps
 * the quest flow: finished contexts, then preload, then post-preload. It also maps region loading,
 * progress updates and start.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl ;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.sequencer.api;
using strange.extensions.sequencer.impl;

namespace zalsario
{
	public class QuestContext : SignalContext
	{
		public QuestContext(MonoBehaviour contextView) : base(contextView)
		{
			//nothing
		}
		
		protected override void mapBindings()
		{
			base.mapBindings();
			// Shared models and signals are created only here, so that an earlier context's
			// singletons are not bound a second time.
			if (Context.firstContext == this) 
			{
				//Base models
				GameSettingsModel gameSettingsModel = new GameSettingsModel();
				// Starting directly in the quest context counts as tutorial finished. Lineup
				// building then uses regular stages, and progress updates may fetch achievements.
				gameSettingsModel.isTutorialFinished = true; //default true in this context
				// Binding the prepared instance means every context shares this one settings
				// object.
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToValue(gameSettingsModel).ToSingleton().CrossContext();
				
				Player player = (Player)Utilities.CreateInitPlayer();
				injectionBinder.Bind<IPlayer>().To<Player>().SetValue(player).ToSingleton().CrossContext();
							
				// The name "Networking" matches the [Inject("Networking")] properties of the quest
				// commands, which would not resolve against an unnamed binding.
				injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
				// These context signals also get commands here, so dispatching them runs the load
				// and unload commands.
				injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
				commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
				injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
				commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
				injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
				commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
				injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
				commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
				injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<CreateCritterSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext();
				
				// These managers are shared across contexts. FinishedLoadingQuestContextsCommand
				// fills questConfig and questManager, and UpdateQuestProgressCommand later reads
				// and changes them.
				injectionBinder.Bind<IQuestConfig>().To<QuestConfig>().ToSingleton().CrossContext();
				injectionBinder.Bind<IQuestManager>().To<QuestManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<IQuestAssetManager>().To<QuestAssetManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<FinishedPreLoadQuestSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<OnClickWorldLocationSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<LoadRegionSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<FinishedLoadRegionSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<OnClickRegionLocationSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartQuestBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UpdateQuestProgressSignal>().ToSingleton().CrossContext();
				
				//BATTLE
				IBattleConfig battleConfig = new BattleConfig();
				battleConfig.battleType = BATTLE_TYPE.QUEST;
				injectionBinder.Bind<IBattleConfig>().To<BattleConfig>().ToValue(battleConfig).ToSingleton().CrossContext();
				
				injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
				injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
				injectionBinder.Bind<EndLoreSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EnableMainHubSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<DisableMainHubSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EnterSceneTransitionSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ExitSceneTransitionSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<LoadPreloaderSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UnloadPreloaderSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<HighlightButtonSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<TapSignal>().ToSingleton().CrossContext();
				
				injectionBinder.Bind<IBattleManager>().To<BattleManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<FinishedPreLoadBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IBattleAssetManager>().To<BattleAssetManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<IBattleRewardsManagerNew>().To<BattleRewardsManagerNew>().ToSingleton().CrossContext();
				injectionBinder.Bind<SpeedUpBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UpdateBattleUISignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EnableBattleUISignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<DisableBattleUISignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<SelectBattleCritterLineupSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<BattleStageStartSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<BeginBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartBattleUpdateSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ApplySkillDamageSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ApplyGFXSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EndSkillAnimSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EndBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EndBattleCountdownSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ExitBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IEventScheduler>().To<EventSchedulerManager>().ToSingleton().CrossContext();
			}
			
			// This binding is not a singleton, so each injection creates a new QuestPreLoader.
			injectionBinder.Bind<IQuestPreLoader>().To<QuestPreLoader>();
			// FinishedLoadingQuestContextsCommand dispatches PreLoadQuestSignal, so binding both
			// here chains context loading into quest preloading.
			commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingQuestContextsCommand>();
			commandBinder.Bind<PreLoadQuestSignal>().To<PreLoadQuestCommand>();
			commandBinder.Bind<FinishedPreLoadQuestSignal>().To<PostPreLoadQuestCommand>();
			
			commandBinder.Bind<LoadRegionSignal>().To<LoadRegionCommand>();
			
			// This command mapping is outside the first-context block, so each quest context
			// handles progress updates, using the cross-context signal binding.
			commandBinder.Bind<UpdateQuestProgressSignal>().To<UpdateQuestProgressCommand>();
			
			commandBinder.Bind<StartSignal>().To<QuestStartCommand>();
		}
		
		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
