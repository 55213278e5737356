/*
 * Sets up dependency injection for the stable UI scene. Signals that several mediators must share
 * are bound as singletons. Each view type is bound to its mediator. Each creation or loading
 * signal is bound to the command that runs when it is dispatched. StartSignal is bound to the
 * command that builds the UI.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.context.api;
using JsonFx.Json;

namespace zalsario
{
	public class StableUIContext : SignalContext
	{
		//Contructor
		public StableUIContext (MonoBehaviour contextView) : base(contextView)
		{
		}
		
		//Bindings
		protected override void mapBindings ()
		{
			// The base bindings are mapped first, so the ones below are added on top of them.
			base.mapBindings();
			
			// Signals
			injectionBinder.Bind<InitStableGridPageSignal>().ToSingleton();
			// Singleton binding gives every injection the same instance, which is how separate
			// item and page mediators hear each other's dispatches.
			injectionBinder.Bind<FinishCreateStableGridPageSignal>().ToSingleton();
			injectionBinder.Bind<InitStableGridPageItemSignal>().ToSingleton();
			injectionBinder.Bind<FinishCreateStableGridPageItemSignal>().ToSingleton();
			injectionBinder.Bind<SelectItemSignal>().ToSingleton();
			injectionBinder.Bind<DeselectItemSignal>().ToSingleton();
			injectionBinder.Bind<LoadedCritterProfileWindowSignal>().ToSingleton();
			injectionBinder.Bind<UnloadCritterProfileWindowSignal>().ToSingleton();

			injectionBinder.Bind<BackButtonCommonSignal>().ToSingleton();
			injectionBinder.Bind<DisableItemSignal>().ToSingleton();
			injectionBinder.Bind<EnableItemSignal>().ToSingleton();
			
			//Mediator Bindings
			mediationBinder.Bind<StorageUIView>().To<StorageUIMediator>();
			// When a view of the bound type appears, the framework attaches a new instance of its
			// mediator.
			mediationBinder.Bind<StableGridPageUIView>().To<StableGridPageUIMediator>();
			mediationBinder.Bind<StableCritterUIView>().To<StableCritterUIMediator>();
			mediationBinder.Bind<ShopWindowView>().To<ShopWindowMediator>();
			mediationBinder.Bind<CritterProfileView>().To<CritterProfileMediator>();
			
			// Commands
			commandBinder.Bind<LoadShopWindowSignal>().To<LoadShopWindowCommand>();
			// Each dispatch runs a new command instance, and the dispatch arguments are injected
			// by type, for example the page's GameObject and int for the item command.
			commandBinder.Bind<CreateStableGridPageSignal>().To<CreateStableGridPageCommand>();
			commandBinder.Bind<CreateStableGridPageItemSignal>().To<CreateStableGridPageItemCommand>();
			commandBinder.Bind<LoadCritterProfileWindowSignal>().To<LoadCritterProfileCommand>();
			commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();

			//Assistant Mediator Bindings
			mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
			mediationBinder.Bind<CommonHubView>().To<CommonHubMediator>();
			mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
			
			// SETTINGS
			injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
			injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();

			// StableUIStartCommand runs when StartSignal is dispatched.
			commandBinder.Bind<StartSignal>().To<StableUIStartCommand>();
		}
		
		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
