/*
 * Builds the UI scene's StrangeIoC bindings on top of the base bindings. These are singleton
 * services and shared signals, mediators for each UI view, and commands fired by signals.
 * StartSignal runs UIStartCommand in sequence. The lore view gets a mediator only when the
 * corporate setting is neither of the two excluded here.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.implicitBind.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace zalsario
{
	public class UIContext : SignalContext
	{
		public UIContext (MonoBehaviour contextView) : base (contextView)
		{
		}
		
		protected override void mapBindings ()
		{
			base.mapBindings ();
			
            // ToSingleton makes every IRewardManager injection share one instance. The probability
            // manager has no ToSingleton, so each injection gets a new one.
            this.injectionBinder.Bind<IRewardManager>().To<FacebookDailyRewardManager>().ToSingleton();
            this.injectionBinder.Bind<IProbabilityComputationManager>().To<ProbabilityComputationManager>();
            this.mediationBinder.Bind<FacebookManagerView>().To<FacebookManagerMediator>();
            this.mediationBinder.Bind<DailyRewardTriggerView>().To<DailyRewardTriggerViewMediator>();

            // As singletons, each of these signals is one shared instance for all dispatchers and
            // listeners in this context. LoadMaterialSignal is also bound to a command below.
            this.injectionBinder.Bind<BackButtonCommonSignal>().ToSingleton();
            this.injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();
            this.injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
            this.injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();

            commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();
            commandBinder.Bind<LoadShopWindowSignal>().To<LoadShopWindowCommand>();
            commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();

            this.mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();

            this.mediationBinder.Bind<CommonHubView>().To<CommonHubMediator>();
            this.mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
            this.mediationBinder.Bind<ShopWindowView>().To<ShopWindowMediator>();
            this.mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
            // InSequence runs the commands bound to StartSignal one after another, each waiting
            // for the previous one to finish.
            commandBinder.Bind<StartSignal>().To<UIStartCommand>().InSequence();
            this.mediationBinder.Bind<StartLevelPanelView>().To<StartLevelPanelMediator>();
            if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX &&
				Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
				this.mediationBinder.Bind<LoreViewNew>().To<LoreMediator>();
		}

        protected override void postBindings()
        {
            base.postBindings();
        }
	}
}
