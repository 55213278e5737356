/*
 * Sets up dependency injection for the shrine interface. As first context it registers the shared
 * settings, player, named networking service, and loading and assistant signals, and maps the
 * sub-context load and unload commands. It then always registers the common UI signals as
 * singletons local to this context, along with the material loading command and the critter
 * profile command. It also binds mediators for the common hub, assistant, critter and profile
 * views and for the shrine's own views, and maps StartSignal to ShrineUIStartCommand.
 */
using strange.extensions.context.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class ShrineUIContext : SignalContext
	{
		public ShrineUIContext(MonoBehaviour contextView) : base(contextView)
		{
		}

		protected override void mapBindings()
		{
			base.mapBindings();
			// Guarded like the other shrine contexts, so only the first one created owns the
			// shared singletons.
			if(this == Context.firstContext)
			{
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<IPlayer>().To<Player>().ToSingleton().CrossContext ();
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
			}


			//COMMON-RESOURCES
			injectionBinder.Bind<UpdateGameSettingsSignal> ().ToSingleton ();
			
			// Without CrossContext, these signal singletons are visible only to this context's own
			// views and commands.
			injectionBinder.Bind<BackButtonCommonSignal> ().ToSingleton ();
			injectionBinder.Bind<CommonUIButtonsToDisplaySignal> ().ToSingleton ();
			injectionBinder.Bind<UnloadCritterProfileWindowSignal> ().ToSingleton ();
			injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();
			// Dispatching LoadMaterialSignal here runs SetMaterialAssetCommand.
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();


			// Each mediation binding attaches the named mediator to a view of that type when the
			// view registers with this context; a view type with no binding here gets no mediator.
			mediationBinder.Bind<CritterGOView> ().To<CritterGOMediator> ();
			mediationBinder.Bind<CommonHubView> ().To<CommonHubMediator> ();
			mediationBinder.Bind<AssistantView> ().To<AssistantMediator> ();
			mediationBinder.Bind<CritterProfileView> ().To<CritterProfileMediator> ();
			
			commandBinder.Bind<LoadCritterProfileWindowSignal> ().To<LoadCritterProfileCommand> ();
			
			//VIEWS Required
			mediationBinder.Bind<ShrineUIView> ().To<ShrineUIMediator> ();
			mediationBinder.Bind<ShrineNameCritterView> ().To<ShrineNameCritterMediator> ();
			mediationBinder.Bind<ShrineTokenView> ().To<ShrineTokenMediator> ();
			mediationBinder.Bind<ShrineMovieUIView> ().To<ShrineMovieUIMediator> ();
			
			mediationBinder.Bind<EndlessScrollView> ().To<EndlessScrollMediator> ();
			
			commandBinder.Bind<StartSignal>().To<ShrineUIStartCommand>();
		}

		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
