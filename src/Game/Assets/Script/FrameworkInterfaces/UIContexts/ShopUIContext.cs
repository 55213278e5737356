/*
 * Wires the shop UI context: views are paired with mediators, signals with commands, and three
 * signals become singletons. StartSignal runs ShopUIStartCommand, and LoadAssistantUICommand,
 * bound here, handles that command's assistant request.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.context.impl;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario
{
    public class ShopUIContext : SignalContext
    {
        public ShopUIContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            if (firstContext == this)
            {

            }

            //bind UI views here
            mediationBinder.Bind<ShopUIView>().To<ShopUIMediator>();
            // Each binding attaches the named mediator when a matching view registers with this
            // context.
            mediationBinder.Bind<ShopWindowView>().To<ShopWindowMediator>();
            mediationBinder.Bind<ItemQuantityView>().To<ItemQuantityMediator>();
            mediationBinder.Bind<ShopMachineUIView>().To<ShopMachineUIMediator>();
            
            //map popup signal to command
            commandBinder.Bind<LoadShopWindowSignal>().To<LoadShopWindowCommand>();
            commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();
            //map start
            commandBinder.Bind<StartSignal>().To<ShopUIStartCommand>();
           
                     
            // These mediators serve the common hub, assistant and settings views that the start
            // command loads.
            mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
			mediationBinder.Bind<CommonHubView>().To<CommonHubMediator>();
			mediationBinder.Bind<SettingsView>().To<SettingsMediator>();

            // A singleton binding gives every injection point in this context the same signal
            // instance, so dispatches reach listeners injected elsewhere.
            injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
            injectionBinder.Bind<BackButtonCommonSignal>().ToSingleton();
			injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();
        }

        protected override void postBindings()
        {
            base.postBindings();
        }
    }
}
