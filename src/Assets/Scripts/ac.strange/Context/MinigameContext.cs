/*
 * Sets up the minigame's Strange bindings: models, signals, mediators and commands. Bindings meant
 * to be shared across contexts are made only when this context is the first one created, so a
 * minigame started after another context reuses the instances that context already holds. The
 * remaining bindings are local to this context. Binding StartSignal to MinigameStartCommand makes
 * that command run whenever StartSignal is dispatched in this context.
 */
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

using strange.extensions.context.api;								// <<< The Base Context API
using strange.extensions.context.impl;								// <<< The Base Context Implementation

using strange.extensions.command.api;
using strange.extensions.command.impl;

using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;			// <<< Strange has two EventDispatchers...

using strange.extensions.implicitBind.api;
using strange.extensions.implicitBind.impl;

using strange.extensions.injector;									// <<< The Binder
using strange.extensions.injector.api;
using strange.extensions.injector.impl;								// <<< InjectionBinding and InjectionBinder

using strange.extensions.pool.api;
using strange.extensions.pool.impl;									// <<< Strange has a Pool implementation

using strange.extensions.reflector.api;
using strange.extensions.reflector.impl;							// <<< Strange provides reflection support

using strange.extensions.signal.api;								// <<< Strange provides lightweight signals...
using strange.extensions.signal.impl;

using UnityEngine;

namespace zalsario
{
	public class MinigameContext : SignalContext
	{
		public MinigameContext(MonoBehaviour contextView) : base(contextView)
		{

		}

		protected override void mapBindings()
		{
			// Runs the base context's bindings before the minigame ones are added.
			base.mapBindings();

			//NEEDS TO BE CROSS CONTEXT
			if (this == Context.firstContext) {

				// CrossContext registers these singletons with the shared cross-context injector,
				// so other contexts that inject IMinigame, IMinigameConfig or these signals get
				// the same instances.
				injectionBinder.Bind<IMinigame> ().To<Minigame> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<IMinigameConfig> ().To<MinigameConfig> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<LoadMainContextNewSignal> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<TrainingTypeSignal> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<StartMinigame> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<MinigameScoreValueSignal> ().ToSingleton ().CrossContext ();
				// This command binding sits inside the first-context branch, so it is made only
				// when this context is the first one.
				commandBinder.Bind<LoadMainContextNewSignal> ().To<LoadMainContextNewCommand> ();
			}

			// Each mediator is created when its matching View component registers with this
			// context.
			mediationBinder.Bind<MinigameManagerView>().To<MinigameManagerMediator>();
			mediationBinder.Bind<MinigameEvolveView>().To<MinigameEvolveMediator>();
			mediationBinder.Bind<AssistantView>().To<AssistantMediator>();

			// ToSingleton without CrossContext makes one instance shared only by injections within
			// this context.
			injectionBinder.Bind<SendRoundScoreSignal>().ToSingleton();

			injectionBinder.Bind<SendTargetResultSignal>().ToSingleton();

			// Input is read through IInput, and MouseInput is the implementation bound for it.
			injectionBinder.Bind<IInput>().To<MouseInput>().ToSingleton();

			injectionBinder.Bind<StartMinigameRoundSignal>().ToSingleton();

			injectionBinder.Bind<TutorialHelpSignal>().ToSingleton();

			commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();

			// InSequence runs the commands bound to StartSignal one after another, each waiting
			// for the previous one to finish.
			commandBinder.Bind<StartSignal>().To<MinigameStartCommand>().InSequence();
		}

		protected override void postBindings()
		{
			base.postBindings();

		}
	}
}
