/*
 * Sets up the injection bindings for the stable context. When it is the first context, it also
 * creates cross-context singletons for settings, player, networking and the shared assistant and
 * context-loading signals, so later contexts inject those same instances. In that case it also
 * maps the sub-context load and unload signals to their commands. Every instance maps StartSignal
 * to StableStartCommand.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class StableContext : SignalContext
    {
        public StableContext(MonoBehaviour contextView) : base(contextView)
		{
			
		}

        protected override void mapBindings()
        {
            base.mapBindings();

            // Only the first context creates these shared bindings; a later context receives them
            // instead of binding its own.
            if(firstContext == this)
            {
                injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
            
                injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext();
                // Bound under the name Networking, so consumers must inject it with that name.
                injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();

                injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();


                injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();

                //View Signals
                injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CreateCritterSignal>().ToSingleton().CrossContext();

                commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
                commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
                injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext();

            }


            commandBinder.Bind<StartSignal>().To<StableStartCommand>();
            
        }

        protected override void postBindings()
        {
           base.postBindings();
        }
	}

}
