/*
 * Sets up the battle UI's StrangeIoC signal context, binding signals to commands, registering
 * injected services and shared signals, and pairing views with mediators. Some bindings depend on
 * which context the game created first: scene-loading commands are bound only when this context is
 * first, and the assistant mediator only when the first context is not a BattleContext. The UI
 * itself is built once FinishedPreLoadBattleSignal fires.
 */
using UnityEngine;

using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine.SceneManagement;

namespace zalsario
{
	public class BattleUIContext : SignalContext
	{
		public BattleUIContext(MonoBehaviour contextView) : base(contextView)
		{
		}

		protected override void mapBindings()
		{
			// Runs the base context's mappings before the additions below.
			base.mapBindings();
			
			// Context.firstContext is the first context created, so when another context came
			// first these bindings are not made here.
			if (Context.firstContext == this)
			{
				//we only need these signals loaded once per game launch
				commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
				commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
				
				commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
				commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
				commandBinder.Bind<ExitSceneTransitionSignal>().To<FinishedLoadingContextsCommand>();
			}
			
			// Each injection of IInput in this context receives the same MouseInput instance.
			injectionBinder.Bind<IInput>().To<MouseInput>().ToSingleton();
			
			// Singletons, so every class injecting one of these signals gets the same instance,
			// and a listener added in one class hears dispatches made from another.
			injectionBinder.Bind<LoadBattleMinigameSignal>().ToSingleton();
			injectionBinder.Bind<SendBattleMinigameResultSignal>().ToSingleton();
			injectionBinder.Bind<LoadBattleMinigameDialSignal>().ToSingleton();
			
			// InSequence runs PostPreLoadBattleCommand to completion before BattleUIInitCommand
			// starts.
			commandBinder.Bind<FinishedPreLoadBattleSignal>().InSequence().To<PostPreLoadBattleCommand>().To<BattleUIInitCommand>();
			commandBinder.Bind<ShowWinLoseSignal>().To<ShowWinLoseCommand>();
			commandBinder.Bind<BeginBattleSignal>().To<BeginBattleCountdownCommand>();
			commandBinder.Bind<EndBattleSignal>().To<ShowVictoryCommand>();
			// CheckEndBattleCommand runs only after EndBattleCommand completes.
			commandBinder.Bind<BattleEndTweenSignal>().InSequence().To<EndBattleCommand>().To<CheckEndBattleCommand>();
			
			// Victory, loss and next-rewards signals all run the same ShowBattleRewardsCommand.
			commandBinder.Bind<EndBattleVictorySignal>().To<ShowBattleRewardsCommand>();
			commandBinder.Bind<EndBattleLossSignal>().To<ShowBattleRewardsCommand>();
			commandBinder.Bind<NextRewardsSignal>().To<ShowBattleRewardsCommand>();
			commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();

			commandBinder.Bind<StartSignal>().To<BattleUIStartCommand>();
			if (!(Context.firstContext is BattleContext)) // active in arena by default
			{
				mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
			}
			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();
			// This signal is bound both as a singleton and to a command, so dispatching the shared
			// instance runs SetMaterialAssetCommand.
			injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();
			
			mediationBinder.Bind<BattleUIView>().To<BattleUIMediator>();
			mediationBinder.Bind<BattleUICountdownView>().To<BattleUICountdownMediator>();
			mediationBinder.Bind<BattleVictoryUIView>().To<BattleVIctoryUIMediator>();
			mediationBinder.Bind<QuestBattleRewardsView>().To<BattleCritterRewardsNewMediator>();
			mediationBinder.Bind<BattleArrowView>().To<BattleArrowMediator>();
			
			mediationBinder.Bind<BattleMinigameView>().To<BattleMinigameMediator>();
			mediationBinder.Bind<BattleCircleView>().To<BattleCircleMediator>();
			injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
			mediationBinder.Bind<PVPBattleRewardsView>().To<PVPBattleRewardsMediator>();
			mediationBinder.Bind<BattleSkillControllerView>().To<BattleSkillControllerMediator>();
		}
		
		
		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
