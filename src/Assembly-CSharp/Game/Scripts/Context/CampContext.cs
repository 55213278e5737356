/*
 * Sets up the camp scene's StrangeIoC context by mapping its injection, command and mediation
 * bindings. When this is the first context created, it also registers singletons shared across
 * contexts: settings, player, networking, and the signals for loading and unloading contexts
 * together with their commands. Every camp context then binds its own feed, rest, AP, shop and
 * common UI signals, views and mediators. It also maps StartSignal to CampStartCommand, which
 * selects a default critter.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
    public class CampContext : SignalContext
    {
        public CampContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            // The shared singletons are bound only when this is the first context; otherwise this
            // block binds nothing.
            if (Context.firstContext == this)
            {
                injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
                injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext();
                // This is a named binding, so an injection point receives this instance only when
                // it asks for the name "Networking".
                injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
                injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
                
                
                // Signal-to-command bindings: dispatching one of these injected signal singletons
                // runs a new instance of the mapped command.
                commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
                commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
                commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
                commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
                injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
            }
            commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingContextsCommand>();
            // These are bound without CrossContext, so each camp context gets its own instances of
            // these signals.
            injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
            injectionBinder.Bind<CritterFedSignal>().ToSingleton();
            injectionBinder.Bind<FeedCritterSignal>().ToSingleton();
            injectionBinder.Bind<CloseFeedInventorySignal>().ToSingleton();
            mediationBinder.Bind<FeedUIView>().To<FeedUIMediator>();
            mediationBinder.Bind<CampUIFeedView>().To<CampUIFeedMediator>();
            mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
            commandBinder.Bind<RestCritterSignal>().To<RestCritterCommand>();
            commandBinder.Bind<ReduceAPSignal>().To<ReduceAPCommand>();
            commandBinder.Bind<StartSignal>().To<CampStartCommand>();
            mediationBinder.Bind<CommonHubView>().To<CommonHubMediator>();
            mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
            commandBinder.Bind<LoadShopWindowSignal>().To<LoadShopWindowCommand>();
            injectionBinder.Bind<BackButtonCommonSignal>().ToSingleton();
            injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();
        }

        /// <summary>
        /// Adds nothing after the base post-binding step.
        /// </summary>
        protected override void postBindings()
        {
            base.postBindings();
        }
    }
}
