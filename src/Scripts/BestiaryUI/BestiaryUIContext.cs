/*
 * Sets up the bestiary UI context. As the first context, it binds the shared cross-context
 * singletons: settings, player, networking under the name "Networking", and the four context load
 * and unload signals. Unlike BestiaryContext, it binds no commands for those signals. In every
 * case it binds context-local signal singletons for the critter profile window, the back button,
 * settings updates and the common button display. It maps the profile-load and material-load
 * signals to their commands and StartSignal to BestiaryUIStartCommand, and pairs each view type
 * with the mediator that Strange attaches when that view appears.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace zalsario {
    public class BestiaryUIContext : SignalContext {
        public BestiaryUIContext(MonoBehaviour contextView) : base(contextView) {}

        protected override void mapBindings() {
            base.mapBindings();

            if(firstContext == this)
            {
                injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();           
                injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext ();
                injectionBinder.Bind<INetworking>().To<Networking>().ToSingleton().ToName("Networking").CrossContext();
                injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();
            }

			// These signals are bound without CrossContext, so each instance is shared only within
			// this context. BestiaryUIMediator listens on UnloadCritterProfileWindowSignal and
			// UpdateGameSettingsSignal from this context.
			injectionBinder.Bind<LoadedCritterProfileWindowSignal>().ToSingleton();
			injectionBinder.Bind<UnloadCritterProfileWindowSignal>().ToSingleton();
			injectionBinder.Bind<BackButtonCommonSignal> ().ToSingleton ();
			injectionBinder.Bind<UpdateGameSettingsSignal> ().ToSingleton ();
            injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();
			commandBinder.Bind<LoadCritterProfileWindowSignal>().To<LoadCritterProfileCommand>();
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();
			commandBinder.Bind<StartSignal>().To<BestiaryUIStartCommand>();

			// Each mediation binding creates the paired mediator on any view of that type
			// registered in this context.
			mediationBinder.Bind <CritterGOView> ().To<CritterGOMediator> ();
			mediationBinder.Bind <AssistantView> ().To<AssistantMediator> ();
			mediationBinder.Bind <CommonHubView> ().To<CommonHubMediator> ();
			mediationBinder.Bind <SettingsView> ().To<SettingsMediator> ();
            // BestiaryUIViewTG, the main bestiary screen, is driven by BestiaryUIMediator.
            mediationBinder.Bind <BestiaryUIViewTG> ().To<BestiaryUIMediator> ();
			mediationBinder.Bind <CritterProfileView> ().To<CritterProfileMediator> ();
		}

		protected override void postBindings() 
        {
            base.postBindings();
        }
    }
}
