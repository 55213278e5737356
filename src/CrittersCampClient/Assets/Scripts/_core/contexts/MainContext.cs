/*
 * Sets up the dependency-injection wiring for the app's contexts on top of a signal-based
 * StrangeIoC context. The first context to be created gets the largest set of bindings. It
 * registers the shared models, managers, networking objects and most signals as cross-context
 * singletons, so later contexts and their mediators receive the same objects. That context also
 * copies start-up options from a MainBootstrap component on the context view into static settings,
 * and picks the purchase configuration. Every context, first or not, then adds its own command
 * bindings, view-to-mediator pairs and a few more signals, and the network start-up command
 * depends on the bootstrap's networking flag. postBindings adds nothing beyond the base class.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.framework.api;

namespace zalsario
{
    /// <summary>
    /// Context for the main scene. The constructor only hands the view to SignalContext; all wiring
    /// happens when StrangeIoC calls mapBindings and postBindings.
    /// </summary>
    public class MainContext : SignalContext
    {
        /// <summary>
        /// Passes the hosting MonoBehaviour straight to the base class and makes no bindings
        /// itself.
        /// </summary>
        public MainContext(MonoBehaviour contextView) : base(contextView)
	    {
	    }
	
	    /// <summary>
	    /// Works in three stages: the base bindings, then a large cross-context block that runs
	    /// only for the first context, then per-context commands and mediators. Several command
	    /// bindings in the last stage attach to signals registered in the first-context block. In
	    /// the first context those signals therefore exist before the commands are attached to
	    /// them.
	    /// </summary>
	    protected override void mapBindings()
	    {
		    // Runs first, so anything SignalContext registers is already present before this
		    // method adds to it or replaces part of it.
		    base.mapBindings();

            //Injection binding
            
            MainBootstrap mainbootstrap = ((GameObject)contextView).GetComponent<MainBootstrap>();

            // mainbootstrap above is null when the context view has no MainBootstrap component,
            // and every later use checks for that. Without it, a blank Player is bound, the static
            // settings keep their current values and no network start-up command is attached. This
            // block runs only when this object is Context.firstContext. The CrossContext bindings
            // made here go into the shared cross-context injector, so later contexts resolve them
            // from there instead of registering their own.
            if (Context.firstContext == this)
            {
                //Do First contextstart operations
                injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();

                // This empty Player is the one bound whenever the bootstrap is missing or has
                // networking turned on.
                Player playerModel = new Player();

                if (mainbootstrap != null)
                {
                    // With networking off, the player is built locally instead of starting empty,
                    // and it is checked before it is bound.
                    if (mainbootstrap.useNetworking == false)
                    {
                        // The cast fails at run time unless CreateInitPlayer returns an actual
                        // Player instance.
                        playerModel = (Player)Utilities.CreateInitPlayer();
                        // Both checks act on the same playerModel object that is bound just below,
                        // so every IPlayer injection sees the data after validation.
                        Utilities.ValidateCritters(playerModel);
                        Utilities.ValidatePlayerStableSize(playerModel);
                    }
                }

                // SetValue makes the binding return this exact playerModel object. Every injected
                // IPlayer, in any context, is therefore the instance built above, not a new Player
                // made by the injector.
                injectionBinder.Bind<IPlayer>().To<Player>().SetValue(playerModel).ToSingleton().CrossContext();
                // Bindings that use ToSingleton without a value have the injector create one
                // instance on first request. CrossContext makes that one instance shared by all
                // contexts.
                injectionBinder.Bind<IPlayeraAchievementsManager>().To<PlayeraAchievementsManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<IPVPData>().To<PVPData>().ToSingleton().CrossContext();

                // Copies bootstrap options into a networking object and static fields. This
                // happens before INetworking is bound below, so the test-app flag is already set
                // on the networking object that is later handed out by injection.
                if (mainbootstrap != null)
                {
                    Singleton<NetworkingGO>.Instance.networking.useApp42TestApp = mainbootstrap.useNetworkingTestApp;
                    AssetBundleManager.useAssetBundles = mainbootstrap.useAssetBundles;
					AssetBundleManager.useDrawCallBatching = mainbootstrap.useDrawCallBatching;

                    NetworkingOnlineTicker.useInactivityTimer = mainbootstrap.useInactivityTimer;
                    // The three timing values are copied unchanged with no range check, so a zero
                    // or negative value set on the bootstrap reaches NetworkingOnlineTicker as is.
                    NetworkingOnlineTicker.CHECK_NET_PLAYER_ONLINE_INTERVAL_SEC = mainbootstrap.netInfoUpdateTimeIntervalSecs;
                    NetworkingOnlineTicker.UPDATE_GAME_DATA_ONLINE_INTERVAL_SEC = mainbootstrap.gameUpdateTimeIntervalSecs;
                    NetworkingOnlineTicker.USER_INACTIVITY_KICKOUT_TIME_SEC = mainbootstrap.inactivityTimeLimitSecs;
                }

                // Binds INetworking to an existing object instead of letting the injector build a
                // Networking. ToValue means every request gets that one object, so ToSingleton is
                // not needed. ToName means only injection points that ask for the name
                // "Networking" receive it; an unnamed INetworking request does not match this
                // binding.
                injectionBinder.Bind<INetworking>().To<Networking>().
                                ToValue(Singleton<NetworkingGO>.Instance.networking).
                                ToName("Networking").CrossContext();
				// Same pattern for the PVP networking object. Injection points must ask for the
				// name "NetworkingPVP" to receive it.
				injectionBinder.Bind<INetworkingPVP>().To<NetworkingPVP>().
								ToValue(Singleton<NetworkingPVPGO>.Instance.networkingPVP).
								ToName("NetworkingPVP").CrossContext();

                // A signal bound ToSingleton and CrossContext resolves to one shared instance for
                // every context. A Dispatch in one context therefore reaches listeners added in
                // any other. Most signal bindings in this block follow this form.
                injectionBinder.Bind<NetworkingMessageSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<NetworkingKickUserSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<TickerPausedSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadSubContextsSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadMainContextSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadSubContextSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<InitializeNetworkSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ResetAppSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadAssistantUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowYesNoAssistantSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<YesNoAssistantResultSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<PlayerDataUpdatedSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<FinishedLoadingContextsSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<MinigameFinalScoreSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<CreateCritterSignal>().ToSingleton().CrossContext();
                
                injectionBinder.Bind<StartMainMenuSignal>().ToSingleton().CrossContext();
                
                injectionBinder.Bind<EnableMainHubSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<DisableMainHubSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<DisableCritterSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EnableCritterSignal>().ToSingleton().CrossContext();
                
                injectionBinder.Bind<ErrInsufficientAPSignal>().ToSingleton().CrossContext();

                // Quest managers are shared single instances, like the other manager bindings in
                // this block.
                injectionBinder.Bind<IQuestManager>().To<QuestManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<IQuestAssetManager>().To<QuestAssetManager>().ToSingleton().CrossContext();

                injectionBinder.Bind<FinishedPreLoadQuestSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnClickWorldLocationSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadRegionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<FinishedLoadRegionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnClickRegionLocationSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartQuestBattleSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UpdateQuestProgressSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<FinishedLoadingFriendQuestProgressSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UpdateRegionFriendQuestProgressSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnlockRegionSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadShopWindowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<SelectedShopItemSignal>().ToSingleton().CrossContext();

                // The purchase configuration depends on the static Networking.CorporateSettings
                // value read at this moment. With CAFE_BAZAAR, IUnibillConfig resolves to
                // SoomlaConfig; with any other value it resolves to UnibillConfig. The setting
                // must already hold its final value when this runs, because only one of the two is
                // bound.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.CAFE_BAZAAR)
                {
                    injectionBinder.Bind<IUnibillConfig>().To<SoomlaConfig>().ToSingleton().CrossContext();
                }
                else
                {
                    injectionBinder.Bind<IUnibillConfig>().To<UnibillConfig>().ToSingleton().CrossContext();
                }

                injectionBinder.Bind<LoadCritterProfileWindowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadedCritterProfileWindowSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<FinishedPreLoadBattleSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<SelectBattleCritterLineupSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<BattleStageStartSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<BeginBattleSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndBattleCountdownSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartBattleUpdateSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UpdateBattleUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EnableBattleUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<DisableBattleUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ApplySkillDamageSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ApplyGFXSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndSkillAnimSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndBattleSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<BattleEndTweenSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndBattleVictorySignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndBattleLossSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<NextRewardsSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ExitBattleSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<SpeedUpBattleSignal>().ToSingleton().CrossContext();

                // The battle, effects and sound managers get one instance each, shared by every
                // context that injects them.
                injectionBinder.Bind<IBattleAssetManager>().To<BattleAssetManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<IBattleManager>().To<BattleManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<IGFXManager>().To<GFXManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<ISoundManager>().To<SoundManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<StandaloneBattleSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<StartJudgementSkillSelectionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<BattleHighlightSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideBattleHighlightSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<IProbabilityComputationManager>().To<ProbabilityComputationManager>().ToSingleton().CrossContext();

                injectionBinder.Bind<IIngameAdsManager>().To<IngameAdsManager>().ToSingleton().CrossContext();

                injectionBinder.Bind<IBattleRewardsManagerNew>().To<BattleRewardsManagerNew>().ToSingleton().CrossContext();

                injectionBinder.Bind<EndMinigameSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadCampUI>().ToSingleton().CrossContext();

                injectionBinder.Bind<TapSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartMinigameSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<SyncScoreBarToMinigameScoreSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterJumpUpSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterJumpDownSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterOnGroundSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterOnJumpDoneSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<MinigameReadyToStartSignal>().ToSingleton().CrossContext();

                // IAssistant and ITutorial below are single shared instances, so the whole app
                // sees the same assistant and tutorial object.
                injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
                injectionBinder.Bind<HighlightButtonSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<ShowWinLoseSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
                injectionBinder.Bind<StopDragAnimationSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartDragAnimationSignal>().ToSingleton().CrossContext();

                //COMMON UI SCROLL
                injectionBinder.Bind<EnableCommonUISignal>().ToSingleton().CrossContext();
                // The common UI scroll signals are shared like the others. A lock raised through
                // one signal is only undone by a listener reacting to the matching release or
                // unlock signal.
                injectionBinder.Bind<ShowCommonUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideCommonUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EnableCommonUIBottomSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideScrollMenuUIAnimatedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ReleaseButtonLockSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<SetButtonLockSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ForceLockCommonUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ForceUnlockCommonUISignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ForceCommonUIUpdateCurrenciesSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnCommonScrollHideAnimFinishedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnCommonScrollHideShowFinishedSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<SoundEffectSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OpenWindowSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<NavigationArrowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<DisableArrowsSignal>().ToSingleton().CrossContext();
                // End Injection binding


                // View Mediation
                mediationBinder.Bind<AssistantView>().To<AssistantMediator>();
                // Mediation bindings are not cross-context. These view-to-mediator pairs,
                // including the AssistantView pair just above, exist only in the first context.
                // Such a view gets its mediator only when it registers with this context.
                mediationBinder.Bind<ItemQuantityView>().To<ItemQuantityMediator>();
                mediationBinder.Bind<FacebookManagerView>().To<FacebookManagerMediator>();
                mediationBinder.Bind<IngameAdsView>().To<IngameAdsMediator>();
                mediationBinder.Bind<CreditsUIView>().To<CreditsUIMediator>();
                mediationBinder.Bind<AchievementsView>().To<AchievementsMediator>();
                mediationBinder.Bind<TermsUIView>().To<TermsUIMediator>();
                mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();
                mediationBinder.Bind<CritterNotificationView>().To<CritterNotificationMediator>();
                // End View Mediation


                //Doing injection binding #2

                injectionBinder.Bind<IAssetBundleManager>().To<AssetBundleManager>().ToSingleton().CrossContext();
                // This signal is shared here. Its command, AssetBundlePostLoadCommand, is attached
                // later in the part that runs for every context.
                injectionBinder.Bind<AssetBundlesUpdatedSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<IMinigame>().To<Minigame>().ToSingleton().CrossContext();
                injectionBinder.Bind<IMinigameConfig>().To<MinigameConfig>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadMainContextNewSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadMainABContextSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<TrainingTypeSignal>().ToSingleton().CrossContext();


                // StartMinigame is bound as a shared singleton in the same way as the classes with
                // Signal in their names.
                injectionBinder.Bind<StartMinigame>().ToSingleton().CrossContext();


                injectionBinder.Bind<CritterIsStationarySignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<PauseMinigameSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnSkipMinigameSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<StartGameSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartMinigameTimerSignal>().ToSingleton().CrossContext();


                // These two command bindings sit inside the first-context block, so only the first
                // context attaches LoadMainContextNewCommand and LoadMainABContextCommand. Both
                // signals are shared singletons, so a Dispatch from another context still runs the
                // commands attached here.
                commandBinder.Bind<LoadMainContextNewSignal>().To<LoadMainContextNewCommand>();
                commandBinder.Bind<LoadMainABContextSignal>().To<LoadMainABContextCommand>();

                // Unlike its neighbours, this binding has neither ToSingleton nor CrossContext.
                // Each injection in this context gets a new FacebookDailyRewardManager, and the
                // binding is not placed in the cross-context injector.
                this.injectionBinder.Bind<IRewardManager>().To<FacebookDailyRewardManager>();
                injectionBinder.Bind<IGameEventMetricsManager>().To<GameEventMetricsManager>().ToSingleton().CrossContext();

                // This one is CrossContext but not ToSingleton. Each injection point receives a
                // separate ComputePercentageRewardSignal, so a listener added to one instance does
                // not hear a Dispatch on another.
                injectionBinder.Bind<ComputePercentageRewardSignal>().CrossContext();
                injectionBinder.Bind<ExitDailyRewardSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadRewardManagerWindowSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadIngameAdsSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnEndIngameAdsSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnEndIngameAdsSignalDestroyMain>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnShowCreditsPageSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnHideCreditsPageSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnShowTermsPageSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnShowAchievementsPageSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<DisableAchievementIcon>().ToSingleton().CrossContext();
                injectionBinder.Bind<EnableAchievementIcon>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnAchievementsManagerReadySignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnHideAchievementsPageSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<UpdateScrollNotifSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnShowCritterWindowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnHideCritterWindowSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<AddCritterNotifSignal>().ToSingleton().CrossContext();

                //SHRINE CONTROLLERS
                injectionBinder.Bind<ExtractCritterFromTokenSignal>().ToSingleton().CrossContext();
                // The shrine, buy-item and minigame signals that follow are shared singletons.
                // Listeners and dispatchers in different contexts therefore meet on the same
                // instance.
                injectionBinder.Bind<ExtractCritterFromTokenFinishedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShrineCritterNameFinishedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShrineShowCritterSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowNameThatCritterFormSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UpdateTokenCountSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ScrollTokenDestroyedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShrineShowCritterTypeInfoSignal>().ToSingleton().CrossContext();

                //STABLE BUY ITEM CONTROLLERS
                injectionBinder.Bind<LoadBuyQuantityWindowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterBuyItemSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ItemBoughtSignal>().ToSingleton().CrossContext();

                //Misc.
                injectionBinder.Bind<GameScreenEnableTouchSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<RubyBuySignalSuccess>().ToSingleton().CrossContext();

                //Minigame stuff
                injectionBinder.Bind<MinigameScoreValueSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<MinigameInstantiateGFXSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<MinigameClearGFXSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<OnHideScrollViewSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnShowScrollViewSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ResetScrollViewSignal>().ToSingleton().CrossContext();

                // The timer views get their mediators only in the first context, while the show
                // and hide signals for those timers are shared.
                mediationBinder.Bind<APTimerView>().To<APTimerMediator>();
                mediationBinder.Bind<PPTimerView>().To<PPTimerMediator>();
                mediationBinder.Bind<MaxAPTimerView>().To<MaxAPTimerMediator>();
                injectionBinder.Bind<ShowApTimerSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowPpTimerSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideApTimerSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<HidePpTimerSignal>().ToSingleton().CrossContext();

                //new tutorial
                injectionBinder.Bind<AssistantShowSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CheckCritterStatus>().ToSingleton().CrossContext();

                injectionBinder.Bind<ICritterSelectionAssetManager>().To<CritterSelectionAssetManager>().ToSingleton().CrossContext();

                // Removes whatever IBattleConfig binding exists at this point before adding the
                // BattleConfig singleton. Only one binding for the interface then remains when
                // later code injects IBattleConfig.
                injectionBinder.Unbind(injectionBinder.GetBinding<IBattleConfig>());
                injectionBinder.Bind<IBattleConfig>().To<BattleConfig>().ToSingleton().CrossContext();

                injectionBinder.Bind<IQuestConfig>().To<QuestConfig>().ToSingleton().CrossContext();
                injectionBinder.Bind<IShopItems>().To<ShopItems>().ToSingleton().CrossContext();

                injectionBinder.Bind<RestRemoveCover>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadCover>().ToSingleton().CrossContext();
                injectionBinder.Bind<HideMenuScroll>().ToSingleton().CrossContext();

                injectionBinder.Bind<EnterSceneTransitionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EnterABSceneTransitionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ExitSceneTransitionSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadPreloaderSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnloadPreloaderSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<FinishedLoadingUIContextSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<StartTutorialSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ValidateTutorialSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<StartLoreSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<EndLoreSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<DisplayItemSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CritterBoughtSignal>().ToSingleton().CrossContext();


                // RestLoadCover and RemoveCover pair with the RestRemoveCover and LoadCover
                // bindings above, and all four are shared singletons.
                injectionBinder.Bind<RestLoadCover>().ToSingleton().CrossContext();
                injectionBinder.Bind<RemoveCover>().ToSingleton().CrossContext();

                // Garbage Collection

                injectionBinder.Bind<GarbageCollectionSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<FinishedGarbageCollectionSignal>().ToSingleton().CrossContext();
                // The collection signal pair is shared. GarbageCollectionCommand is attached only
                // in this first context, so a Dispatch of GarbageCollectionSignal from any context
                // runs the command registered here.
                commandBinder.Bind<GarbageCollectionSignal>().To<GarbageCollectionCommand>();

                injectionBinder.Bind<PreloadPVPSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<FinishedPreLoadPVPSignal>().ToSingleton().CrossContext();

                injectionBinder.Bind<LoadThemesSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<OnThemesLoadedSignal>().ToSingleton().CrossContext();

                //Msc.
                injectionBinder.Bind<HideSplashScreenSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<ShowSplashScreenSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();

                //Events
                injectionBinder.Bind<IGameEventManager>().To<GameEventManager>().ToSingleton().CrossContext();

                // Game event signals and the event manager are shared. Whether the manager is
                // active is controlled separately by the static GameEventManager.isEventsEnabled
                // flag, which is set further down.
                injectionBinder.Bind<GameEventAddedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<GameEventRemovedSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<CheckBossEvent>().ToSingleton().CrossContext();
                injectionBinder.Bind<CheckItemEvent>().ToSingleton().CrossContext();

                injectionBinder.Bind<IEventScheduler>().To<EventSchedulerManager>().ToSingleton().CrossContext();
                // EventSchedulerView is paired with its mediator only in the first context, next
                // to the shared IEventScheduler it works with.
                mediationBinder.Bind<EventSchedulerView>().To<EventSchedulerMediator>();

                //Stable slot stuff
                injectionBinder.Bind<OnBoughtStableSlotSignal>().ToSingleton().CrossContext();
                injectionBinder.Bind<RefreshStorageSignal>().ToSingleton().CrossContext();
            }

            // Bound without CrossContext, so each context that runs mapBindings gets its own
            // LoadMaterialSignal instance. That instance is paired with the
            // SetMaterialAssetCommand attached below in the same context.
            injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();

            // From here on the code runs for every context, not only the first. Each command
            // attaches to the signal instance this context resolves. For the signals bound
            // CrossContext above, that is the single shared instance, so each context that reaches
            // this point adds its own command to that instance.
            commandBinder.Bind<LoadMainContextSignal>().To<LoadMainContextCommand>();
            commandBinder.Bind<LoadSubContextSignal>().To<LoadSubContextCommand>();
            commandBinder.Bind<LoadSubContextsSignal>().To<LoadSubContextsCommand>();
            commandBinder.Bind<LoadSubABContextsSignal>().To<LoadSubABContextsCommand>();
            commandBinder.Bind<UnloadMainContextSignal>().To<UnloadMainContextCommand>();
            commandBinder.Bind<UnloadSubContextSignal>().To<UnloadSubContextCommand>();
            
            commandBinder.Bind<FinishedLoadingContextsSignal>().To<FinishedLoadingContextsCommand>();
            commandBinder.Bind<UpdateQuestProgressSignal>().To<UpdateQuestProgressCommand>();

            commandBinder.Bind<StartMainMenuSignal>().To<StartMainMenuCommand>();

            commandBinder.Bind<ExitBattleSignal>().To<ExitBattleCommand>();

            commandBinder.Bind<GameScreenTouchSignal>().To<GameScreenTouchCommand>();
            commandBinder.Bind<ValidateTutorialSignal>().To<ValidateTutorialCommand>();

            // Attached without Once(), so AssetBundlePostLoadCommand runs on every dispatch of the
            // shared AssetBundlesUpdatedSignal, not only the first.
            commandBinder.Bind<AssetBundlesUpdatedSignal>().To<AssetBundlePostLoadCommand>();

            commandBinder.Bind<ResetAppSignal>().To<ResetAppCommand>();

            commandBinder.Bind<NetworkingKickUserSignal>().To<KickUserCommand>();
            // Commands from here to the themes binding are all attached without Once(), so they
            // run on every dispatch of their signal.
            commandBinder.Bind<LoadBuyQuantityWindowSignal>().To<BuyQuantityWindowCommand>();

            commandBinder.Bind<LoadRewardManagerWindowSignal>().To<RewardPageStartCommand>();

            commandBinder.Bind<LoadIngameAdsSignal>().To<LoadIngameAdsCommand>();

            commandBinder.Bind<ExitDailyRewardSignal>().To<LoadGameScreenFromDailyReward>();

            commandBinder.Bind<OnShowCreditsPageSignal>().To<LoadCreditsCommand>();
            commandBinder.Bind<OnShowTermsPageSignal>().To<LoadTermsCommand>();
            commandBinder.Bind<OnShowAchievementsPageSignal>().To<LoadAchievementsCommand>();

            commandBinder.Bind<OnShowCritterWindowSignal>().To<CritterNotifCommand>();

            commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();

            // This sets the network start-up path. With networking on, every
            // InitializeNetworkSignal dispatch runs InitialNetworkCommand, and only the first
            // PlayerDataUpdatedSignal dispatch runs FinishedLoadingNetworkCommand. With networking
            // off, only the first InitializeNetworkSignal dispatch runs StartMainMenuCommand.
            // Without a bootstrap, no command is attached to either signal in this context.
            if (mainbootstrap != null)
            {
                if (mainbootstrap.useNetworking == true)
                {
                    commandBinder.Bind<InitializeNetworkSignal>().To<InitialNetworkCommand>();
                    // Once() drops this binding after its first run, so later
                    // PlayerDataUpdatedSignal dispatches no longer trigger
                    // FinishedLoadingNetworkCommand.
                    commandBinder.Bind<PlayerDataUpdatedSignal>().To<FinishedLoadingNetworkCommand>().Once();
                }
                else
                {
                    // StartMainMenuCommand is also attached to StartMainMenuSignal above. Here it
                    // answers the first InitializeNetworkSignal directly, so the offline path
                    // never runs InitialNetworkCommand.
                    commandBinder.Bind<InitializeNetworkSignal>().To<StartMainMenuCommand>().Once();
                }

                // The events flag is static and is set by every context that has a bootstrap, so
                // the last context to run this line decides its value.
                GameEventManager.isEventsEnabled = mainbootstrap.enableGameEvents;
            }

            commandBinder.Bind<LoadThemesSignal>().To<LoadThemesCommand>();

            // These view-to-mediator pairs are added in each context that runs this method. The
            // views are mediated by whichever of those contexts they register with.
            mediationBinder.Bind<LoginView>().To<LoginMediator>();
            mediationBinder.Bind<LoginUsernameView>().To<LoginUsernameMediator>();
            mediationBinder.Bind<SceneTransitionView>().To<SceneTransitionMediator>();
            mediationBinder.Bind<TutorialView>().To<TutorialMediator>();
            mediationBinder.Bind<GameScreenView>().To<GameScreenMediator>();
            mediationBinder.Bind<SoundView>().To<SoundMediator>();
            mediationBinder.Bind<RegionDescView>().To<RegionDescMediator>();
            mediationBinder.Bind<PushNotificationView>().To<PushNotificationMediator>();
            mediationBinder.Bind<NetworkingMessageView>().To<NetworkingMessageMediator>();
            mediationBinder.Bind<NetworkingOnlineTicker>().To<NetworkingOnlineTickerMediator>();
            mediationBinder.Bind<CommonScrollView>().To<CommonScrollMediator>();
            mediationBinder.Bind<LanteviaPluginView>().To<LanteviaPluginMediator>();
            mediationBinder.Bind<VerificationPopUpView>().To<VerificationPopUpMediator>();
            mediationBinder.Bind<JoinNowPopUpView>().To<JoinNowPopUpMediator>();
            mediationBinder.Bind<RegistrationView>().To<RegistrationMediator>();
            mediationBinder.Bind<CongratulationsPopUpView>().To<CongratulationsPopUpMediator>();
            mediationBinder.Bind<SubscriptionErrorPopUpView>().To<SubscriptionErrorPopUpMediator>();
            mediationBinder.Bind<NetworkErrorPopUpView>().To<NetworkErrorPopUpMediator>();
            mediationBinder.Bind<DailyRewardsPopUpView>().To<DailyRewardsPopUpMediator>();
            mediationBinder.Bind<MysteryBoxView>().To<MysteryBoxMediator>();
            mediationBinder.Bind<InsufficientLoadPopUpView>().To<InsufficientLoadPopUpMediator>();

            // Unlike the signals in the first-context block, these are bound CrossContext on every
            // run of mapBindings, not only for the first context.
            injectionBinder.Bind<LoadPopUpSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UnloadPopUpSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EnableViewSignal>().ToSingleton().CrossContext();

            // InstantiatePopUpCommand attaches to the LoadPopUpSignal instance that this context
            // resolves.
            commandBinder.Bind<LoadPopUpSignal>().To<InstantiatePopUpCommand>();

            injectionBinder.Bind<InstantiateEndTrainingResultsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ResumeSkillCooldownSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StopSkillCooldownSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ResetSkillsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<MakeCritterAttackSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StopSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ResumeSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerIsInactiveSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GUIClickedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CoverCommonUISignal>().ToSingleton().CrossContext();
            // The end-of-training results view gets its mediator in each context. The command just
            // below responds to InstantiateEndTrainingResultsSignal.
            mediationBinder.Bind<EndTrainingResultsUIView>().To<EndTrainingResultsUIMediator>();
            commandBinder.Bind<InstantiateEndTrainingResultsSignal>().To<InstantiateEndTrainingResultsUICommand>();
            // Attaches MainStartCommand to StartSignal in each context that runs this method. It
            // is the last binding, so every binding above is already registered when it is made.
            commandBinder.Bind<StartSignal>().To<MainStartCommand>();
        }


        /// <summary>
        /// Adds nothing of its own; only the base postBindings runs, after all bindings from
        /// mapBindings exist.
        /// </summary>
        protected override void postBindings()
        {
            base.postBindings();
            
        }

    }
}
