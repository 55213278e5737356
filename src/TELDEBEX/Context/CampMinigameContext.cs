/*
 * Bootstraps the camp minigame: the context view creates a CampMinigameContext on Awake, and that
 * context maps injections, mediators and signal-driven commands. The config and shared signals are
 * bound cross-context, while round signals and mouse input are local singletons.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace zalsario {
	public class CampMinigameBootstrap : ContextView
	{
		void Awake()
		{
			context = new CampMinigameContext(this);
		}
	}
	
	public class CampMinigameContext 
		: SignalContext
	{
		/// constructor
		public CampMinigameContext (MonoBehaviour contextView)
			: base (contextView)
		{			
		}

		protected override void mapBindings()
		{
			base.mapBindings();
			// Only the first context creates the cross-context singletons, so later contexts reuse
			// them instead of binding them again.
			if (this == Context.firstContext)
			{
				injectionBinder.Bind<IMinigameConfig>().To<MinigameConfig>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartMinigameSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<TapSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<PauseMinigameSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<OnSkipMinigameSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IAssetBundleManager>().To<AssetBundleManager>().ToSingleton().CrossContext();
			}
			injectionBinder.Bind<SendRoundScoreSignal>().ToSingleton();
			injectionBinder.Bind<SendTargetResultSignal>().ToSingleton();
			injectionBinder.Bind<StartMinigameRoundSignal>().ToSingleton();
			injectionBinder.Bind<IInput>().To<MouseInput>().ToSingleton();

			// Each CircleView gets a CircleMediator, and each signal below runs its command when
			// dispatched.
			mediationBinder.Bind<CircleView>().To<CircleMediator>();
			mediationBinder.Bind<AssistantView>().To<AssistantMediator>();

			commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();
			commandBinder.Bind<StartMinigameSignal>().To<StartMinigameCommand>();
			commandBinder.Bind<StartSignal>().To<CampMinigameStartCommand>();
		}
    }
}
