using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using strange.extensions.context.api;

namespace zalsario{
	public class DodgeContext :SignalContext {

		public DodgeContext(MonoBehaviour contextView):base(contextView){

		}

		protected override void mapBindings(){

			if (Context.firstContext == this) {
				injectionBinder.Bind<MinigameFinalScoreSignal> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<StartMinigame> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<PauseMinigameSignal> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<SendRoundScoreSignal>().ToSingleton();
				injectionBinder.Bind<SendTargetResultSignal>().ToSingleton();
				injectionBinder.Bind<IInput>().To<MouseInput>().ToSingleton();
				injectionBinder.Bind<StartMinigameRoundSignal>().ToSingleton();
				injectionBinder.Bind<IMinigame> ().To<Minigame> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<IMinigameConfig> ().To<MinigameConfig> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<LoadMainContextNewSignal>().ToSingleton().CrossContext();

				injectionBinder.Bind<TrainingTypeSignal> ().ToSingleton ().CrossContext ();
				injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
				injectionBinder.Bind<IAssistant>().To<Assistant>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideAssistantSignal>().ToSingleton().CrossContext();

			}
			injectionBinder.Bind<StartLoadingSignal>().ToSingleton();
			injectionBinder.Bind<GameOverSignal>().ToSingleton();
			injectionBinder.Bind<ScoreSignal>().ToSingleton();
			injectionBinder.Bind<PlayerCollideSignal>().ToSingleton();
			injectionBinder.Bind<MoveSignal>().ToSingleton();
			injectionBinder.Bind<StopMovingSignal>().ToSingleton();
			injectionBinder.Bind<EndMinigameTimerSignal>().ToSingleton();

			mediationBinder.Bind<CountdownView> ().To<CountdownMediator> ();
			mediationBinder.Bind<FallingBallsManagerView> ().To<FallingBallsManagerMediator> ();
			mediationBinder.Bind<PlayerCollideView> ().To<PlayerCollideMediator> ();
			mediationBinder.Bind<GameOverView> ().To<GameOverMediator> ();
			mediationBinder.Bind<ControlPlayerView> ().To<ControlPlayerMediator> ();
			mediationBinder.Bind<FallingScriptView>().To<FallingScriptMediator>();
			mediationBinder.Bind<MinigameTimerView>().To<MinigameTimerMediator>();
			mediationBinder.Bind<MinigameScoreManagerView>().To<MinigameScoreManagerMediator>();
			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();


			injectionBinder.Bind<LoadMaterialSignal> ().ToSingleton ();
			commandBinder.Bind<LoadMaterialSignal> ().To<SetMaterialAssetCommand> ();
			commandBinder.Bind<StartSignal> ().To<StartLoadingDodgingMinigameCommand> ();

		}
	}
}
