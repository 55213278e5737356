/*
 * Sets up the shop's dependency bindings on top of SignalContext. When the shop is the first
 * context to start, it also creates the app-wide shared singletons and marks them CrossContext so
 * that later contexts resolve the same instances. These cover the settings model, the player,
 * networking, and the signals for context loading, the assistant, player updates and critter
 * creation. It also wires the commands that load and unload sub-contexts. In every case,
 * StartSignal is mapped to ShopStartCommand.
 */
using UnityEngine;

using strange.extensions.context.impl;
using strange.extensions.context.api;

using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.framework.api;
using strange.extensions.injector.api;

using strange.extensions.dispatcher.eventdispatcher.impl;


namespace zalsario {
	//Context concrete implementations must install the SignalContext as MVCSContext
	public class ShopContext : SignalContext {
		
	public ShopContext(MonoBehaviour contextView):base(contextView) {

	}

	protected override void mapBindings() 
	{

		base.mapBindings();
		

		// Only the first context creates the shared bindings. If the shop starts after another
		// context, it reuses the bindings that context already made instead of binding them a
		// second time.
		if (Context.firstContext == this)
		{
			injectionBinder.Bind<IGameSettingsModel> ().To<GameSettingsModel> ().ToSingleton ().CrossContext();
			injectionBinder.Bind<IPlayer> ().To<Player> ().ToSingleton ().CrossContext();

			// This is a named binding, so consumers must inject it with the name "Networking", as
			// the quest views do.
			injectionBinder.Bind<INetworking> ().To<Networking> ().ToSingleton ().ToName ("Networking").CrossContext();

			injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<HideAssistantSignal> ().ToSingleton().CrossContext();
			
			injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<CreateCritterSignal>().ToSingleton().CrossContext();
			
			commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
			commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
			
			injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext();
		}
	
		// This sits outside the first-context check so that the shop's start command is registered
		// whether or not the shop started first.
		commandBinder.Bind<StartSignal>().To<ShopStartCommand>();
	}

	protected override void postBindings() {
		base.postBindings();
	}

}
}
