/*
 * Sets up the injection and command bindings of the bestiary context. When this is the first
 * context created, it binds the shared cross-context singletons: the settings model, the player,
 * networking under the name "Networking", the main and sub context load and unload signals with
 * their commands, the assistant show and hide signals, network initialization and player-data
 * updates. Contexts started later reach these same instances. In every case, StartSignal is mapped
 * to BestiaryStartCommand.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace zalsario {
	public class BestiaryContext : SignalContext {
		public BestiaryContext(MonoBehaviour contextView) : base(contextView) {}

		protected override void mapBindings() {
			base.mapBindings();

            // Only the first context binds these; any later context relies on the CrossContext
            // bindings made here instead of creating its own.
            if(firstContext == this)
            {
                injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();           
                injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext ();
                // This is a named binding, so an injection point must ask for
                // [Inject("Networking")], as BestiaryUIMediator does.
                injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
                injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
                commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
                commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
                commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
                commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
                injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
            }

            commandBinder.Bind<StartSignal>().To<BestiaryStartCommand>();
		}

		/// <summary>
		/// postBindings adds nothing of its own and only calls the base implementation.
		/// </summary>
		protected override void postBindings() 
        {
            base.postBindings();
		}
	}
}
