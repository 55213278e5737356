/*
 * Sets up the jog minigame's StrangeIoC wiring: three signals bound as singletons, each view
 * paired with its mediator, and two signals mapped to commands. LoadMaterialSignal runs
 * SetMaterialAssetCommand and StartSignal runs MinigameJogStartCommand.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class MinigameJogContext : SignalContext
	{

		public MinigameJogContext(MonoBehaviour contextView)
			: base(contextView)
		{
		}

		protected override void mapBindings()
		{
			// A singleton binding hands every injection in this context the same instance, so a
			// dispatch reaches all subscribers.
			injectionBinder.Bind<MinigameJogSignal> ().ToSingleton ();
			injectionBinder.Bind<EndMinigameTimerSignal> ().ToSingleton ();
			injectionBinder.Bind<LoadMaterialSignal> ().ToSingleton ();

			mediationBinder.Bind<ControllerJogView>().To<ControllerJogMediator>();
			mediationBinder.Bind<MinigameJogView>().To<MinigameJogMediator>();

			mediationBinder.Bind<CountdownView>().To<CountdownMediator>();

			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();
			mediationBinder.Bind<MinigameTimerView>().To<MinigameTimerMediator>();

			mediationBinder.Bind<MinigameScoreManagerView>().To<MinigameScoreManagerMediator>();

			commandBinder.Bind<LoadMaterialSignal> ().To<SetMaterialAssetCommand> ();
			commandBinder.Bind<StartSignal>().To<MinigameJogStartCommand>();

		}
	}
}
