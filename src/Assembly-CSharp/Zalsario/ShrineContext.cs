/*
 * Sets up dependency injection for the shrine scene. When this is the first context created, it
 * registers the shared cross-context singletons: the settings model, the player, the networking
 * service under the name "Networking", the context loading and assistant signals, and the shrine
 * token signals. It also maps the sub-context load and unload signals to their commands. In every
 * case StartSignal is mapped to ShrineStartCommand.
 */
using strange.extensions.context.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class ShrineContext : SignalContext
	{
		public ShrineContext(MonoBehaviour contextView) : base(contextView)
		{
		}

		protected override void mapBindings()
		{
			base.mapBindings();
			// Only the first context registers the cross-context singletons, so later contexts
			// receive the same player, settings and networking instances.
			if(this == Context.firstContext)
			{
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext ();
				// Injection points ask for this by the name "Networking", as
				// ExtractCritterFromTokenCommand does, so the name must match.
				injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
				injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();

				commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
				commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();

				injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext();
				// Only the signal is registered here; this context maps no command to it.
				injectionBinder.Bind<ExtractCritterFromTokenSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UpdateTokenCountSignal>().ToSingleton().CrossContext();
			}

			commandBinder.Bind<StartSignal>().To<ShrineStartCommand>();
		}

		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
