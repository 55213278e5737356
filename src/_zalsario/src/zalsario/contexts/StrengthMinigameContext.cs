/*
 * Wires the strength minigame: shared models, signals, view-to-mediator pairs and
 * signal-to-command chains. When this is the first context created, it also binds the shared
 * services and signals itself and marks most as CrossContext. That includes a test minigame that
 * trains "str" on a critter from Utilities.CreateCritter. The bindings after that block are made
 * every time, including a settings model that serves as the game's mutable state. The commands
 * form a round loop: AfterPunchSignal runs CharacterCommand; DisplayResultSignal runs
 * DisplayResultCommand; RoundFinishedSignal runs CleanUpCommand; LoadCharacterSignal then runs
 * LoadCharacterCommand. StartSignal and EndMinigameTimerSignal bracket the game with setup and
 * grading.
 */
using strange.extensions.context.api;
using UnityEngine;
using strange.extensions.context.impl;


namespace zalsario
{
	public class StrengthMinigameContext : SignalContext
	{
		public StrengthMinigameContext(MonoBehaviour contextView)
			: base(contextView)
		{
		}

		protected override void mapBindings()
		{
			// Context.firstContext is StrangeIoC's first created context. CrossContext bindings
			// made here become visible to contexts created after it.
			if (Context.firstContext == this)
			{
				injectionBinder.Bind<MinigameFinalScoreSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartMinigame>().ToSingleton().CrossContext();
				injectionBinder.Bind<PauseMinigameSignal>().ToSingleton().CrossContext();
				// The bindings here without CrossContext exist only when this context is first,
				// and are not shared with other contexts.
				injectionBinder.Bind<SendRoundScoreSignal>().ToSingleton();
				injectionBinder.Bind<SendTargetResultSignal>().ToSingleton();
				injectionBinder.Bind<IInput>().To<MouseInput>().ToSingleton();
				injectionBinder.Bind<StartMinigameRoundSignal>().ToSingleton();

				// ToValue binds this exact Minigame instance, so every IMinigame injection
				// receives it. StrengthMinigameUIInitCommand reads critterToTrain.type from it to
				// choose the critter prefab.
				Minigame minigame = new Minigame();
				ICritter testCritter = Utilities.CreateCritter(1, string.Empty);
				minigame.critterToTrain = (Critter)testCritter;
				minigame.statToTrain = "str";
				injectionBinder.Bind<IMinigame>().To<Minigame>().ToValue(minigame).ToSingleton().CrossContext();
				injectionBinder.Bind<IMinigameConfig>().To<MinigameConfig>().ToSingleton().CrossContext();

				injectionBinder.Bind<LoadMainContextNewSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<TrainingTypeSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
				injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<MinigameScoreValueSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<OnSkipMinigameSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IAssetBundleManager>().To<AssetBundleManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<AssetBundlesUpdatedSignal>().ToSingleton().CrossContext(); 
			}

			Debug.Log("CONTEXT LOADED");


			// This single settings instance is shared by the commands and mediators of this
			// context. Nearly all per-round state passes through it.
			injectionBinder.Bind<IStrengthMinigameSettings>().To<StrengthMinigameSettings>().ToSingleton();

			// Each signal is a singleton so that the instance one class dispatches is the same one
			// another class listens on.
			injectionBinder.Bind<TapToStartSignal>().ToSingleton();
			injectionBinder.Bind<LoadCharacterSignal>().ToSingleton();
			injectionBinder.Bind<StartTimerSignal>().ToSingleton();
			injectionBinder.Bind<UpButtonSignal>().ToSingleton();
			injectionBinder.Bind<TimerHasEndedSignal>().ToSingleton();
			injectionBinder.Bind<DisplayResultSignal>().ToSingleton();
			injectionBinder.Bind<RoundFinishedSignal>().ToSingleton();
			injectionBinder.Bind<CleanUpSignal>().ToSingleton();
			injectionBinder.Bind<CallTapToStartSignal>().ToSingleton();
			injectionBinder.Bind<GameHasEndedSignal>().ToSingleton();
			injectionBinder.Bind<HasPunchedSignal>().ToSingleton();
			injectionBinder.Bind<MeterIsZero>().ToSingleton();
			injectionBinder.Bind<PlayerHasStoppedTappingSignal>().ToSingleton();
			injectionBinder.Bind<ChangeDistancelabelSignal>().ToSingleton();
			injectionBinder.Bind<TreeLocationSignal>().ToSingleton();
			injectionBinder.Bind<EndMinigameTimerSignal>().ToSingleton();
			injectionBinder.Bind<AfterPunchSignal>().ToSingleton();
			injectionBinder.Bind<NotTappingSignal>().ToSingleton();

			// Each view type gets its mediator when an instance of that view registers with this
			// context.
			mediationBinder.Bind<CountdownView>().To<CountdownMediator>();
			mediationBinder.Bind<TapToStartView>().To<TapToStartMediator>();
			mediationBinder.Bind<TimerView>().To<TimerMediator>();
			mediationBinder.Bind<MeterView>().To<MeterMediator>();
			mediationBinder.Bind<UpButtonView>().To<UpButtonMediator>();
			mediationBinder.Bind<CharacterView>().To<CharacterMediator>();
			mediationBinder.Bind<FlagView>().To<FlagMediator>();
			mediationBinder.Bind<PauseView>().To<PauseMediator>();
			mediationBinder.Bind<CritterContainerView>().To<CritterContainerMediator>();
			mediationBinder.Bind<DistanceLabelView>().To<DistanceLabelMediator>();
			mediationBinder.Bind<TotalDistanceLabelView>().To<TotalDistanceLabelMediator>();
			mediationBinder.Bind<MinigameTimerView>().To<MinigameTimerMediator>();
			mediationBinder.Bind<MinigameScoreManagerView>().To<MinigameScoreManagerMediator>();
			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();

			// LoadMaterialSignal is bound twice: once to be injectable and once to trigger
			// SetMaterialAssetCommand.
			injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();

			commandBinder.Bind<LoadCharacterSignal>().To<LoadCharacterCommand>();
			// Once() removes this binding after its first firing, so UI setup runs a single time
			// per context.
			commandBinder.Bind<StartSignal>().To<StrengthMinigameUIInitCommand>().Once();
			commandBinder.Bind<AfterPunchSignal>().To<CharacterCommand>();
			commandBinder.Bind<DisplayResultSignal>().To<DisplayResultCommand>();
			// DisplayResultCommand dispatches RoundFinishedSignal, so each scored round moves
			// straight on to cleanup.
			commandBinder.Bind<RoundFinishedSignal>().To<CleanUpCommand>();
			commandBinder.Bind<EndMinigameTimerSignal>().To<GameEndCommand>();
		}
	}
}
