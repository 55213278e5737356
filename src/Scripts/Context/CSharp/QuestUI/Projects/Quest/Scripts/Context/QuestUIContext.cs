/*
 * Declares the quest UI context's bindings: shared services and signals, the commands that signals
 * run, and the mediator paired with each view. The startup chain runs through these bindings.
 * StartSignal runs QuestUIStartCommand and FinishedPreLoadQuestSignal runs
 * QuestWorldUIInitCommand. The LoadFriendQuestProgressSignal that QuestWorldUIInitCommand
 * dispatches runs QuestLoadFriendsCommand.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace zalsario {
	public class QuestUIContext : SignalContext {
		public QuestUIContext(MonoBehaviour contextView) : base (contextView) {
		}
		
		//overriding, we define what classes map to what class here
		protected override void mapBindings() {
			base.mapBindings();

			#region quest ui cross context
			// Only the first context creates the cross-context bindings, such as the player,
			// networking and settings; any later context relies on those the first one made.
			if(Context.firstContext == this) {
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
				commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
				commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
				commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
				commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
				commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingContextsCommand>();
				
				// The player starts from Utilities.CreateInitPlayer, and this one instance is
				// handed to every IPlayer injection.
				Player player = (Player)Utilities.CreateInitPlayer();
				injectionBinder.Bind<IPlayer>().To<Player>().SetValue(player).ToSingleton().CrossContext();
				injectionBinder.Bind<IPVPData>().To<PVPData>().ToSingleton().CrossContext();
				// Bound to the existing networking object under the name "Networking", the key
				// that injection points such as QuestLoadFriendsCommand ask for.
				injectionBinder.Bind<INetworking>().To<Networking>().ToValue(Singleton<NetworkingGO>.Instance.networking).ToName("Networking").CrossContext();
				injectionBinder.Bind<LoadPreloaderSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<UnloadPreloaderSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();
			}
			#endregion
			
			commandBinder.Bind<LoadAssistantUISignal>().To<LoadAssistantUICommand>();
			commandBinder.Bind<FinishedPreLoadQuestSignal>().To<QuestWorldUIInitCommand>();
			commandBinder.Bind<LoadFriendQuestProgressSignal>().To<QuestLoadFriendsCommand>();
			commandBinder.Bind<FinishedLoadRegionSignal>().To<QuestRegionUIInitCommand>();
			commandBinder.Bind<StartQuestBattleSignal>().To<StartQuestBattleLineupCommand>();
			commandBinder.Bind<ErrInsufficientAPSignal>().To<ErrorInsufficientAPCommand>();
			commandBinder.Bind<StartSignal>().To<QuestUIStartCommand>();
			
			//OGC materials
			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();
			// ToSingleton gives every injection in this context the same signal instance, which is
			// also bound to SetMaterialAssetCommand.
			injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();
			
			// Each mediator is created for its view when that view registers with the context.
			mediationBinder.Bind<CommonHubView>().To<CommonHubMediator>();
			mediationBinder.Bind <SettingsView>().To <SettingsMediator>();
			mediationBinder.Bind<QuestWorldView>().To<QuestWorldMediator>();
			mediationBinder.Bind<QuestRegionView>().To<QuestRegionMediator>();
			mediationBinder.Bind<QuestCritterSelectGridItemView>().To<QuestCritterSelectGridItemMediator>();
			mediationBinder.Bind<QuestCritterSelectGridItemRemoveView>().To<QuestCritterSelectGridItemRemoveMediator>();
			mediationBinder.Bind<RegionDescView>().To<RegionDescMediator>();
			mediationBinder.Bind<MultiCritterSelectionView>().To<MultiCritterSelectionMediator>();
			mediationBinder.Bind<BattleCritterSelectionView>().To<BattleCritterSelectionMediator>();
			mediationBinder.Bind<QuestWorldFriendProgDisplayView>().To<QuestWorldFriendProgDisplayMediator>();
			
			#region shop
			commandBinder.Bind<LoadShopWindowSignal>().To <LoadShopWindowCommand>();
			mediationBinder.Bind <ShopWindowView>().To <ShopWindowMediator>();
			#endregion

			#region critter profile
			commandBinder.Bind<LoadCritterProfileWindowSignal>().To<LoadCritterProfileCommand>();
			mediationBinder.Bind <CritterProfileView>().To <CritterProfileMediator>();
			// No command is bound to these signals here; as singletons, every class that injects
			// one gets the same instance.
			injectionBinder.Bind<LoadedCritterProfileWindowSignal>().ToSingleton();
			injectionBinder.Bind<ShowQuestStageSignal>().ToSingleton();
			injectionBinder.Bind<HideQuestStageSignal>().ToSingleton();
			injectionBinder.Bind<UnloadCritterProfileWindowSignal>().ToSingleton();
			
			injectionBinder.Bind<UpdateGameSettingsSignal>().ToSingleton();
			injectionBinder.Bind<BackButtonCommonSignal>().ToSingleton();
			injectionBinder.Bind<CommonUIButtonsToDisplaySignal>().ToSingleton();
			injectionBinder.Bind<OnClickWorldLocationDescSignal>().ToSingleton();
			#endregion

			#region Assistant
			mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
			#endregion

			// Bound both as an injectable singleton and to ShowDescriptionScrollCommand below.
			injectionBinder.Bind<OnShowScrollDescriptionSignal>().ToSingleton();
			injectionBinder.Bind<OnHideScrollDescriptionSignal>().ToSingleton();
			mediationBinder.Bind<CommonScrollView>().To<CommonScrollMediator>();
			commandBinder.Bind<OnShowScrollDescriptionSignal>().To<ShowDescriptionScrollCommand>();
		}
		
		/// <summary>
		/// Adds nothing beyond the base post-binding step.
		/// </summary>
		protected override void postBindings() {
			base.postBindings();
		}
	}
}
