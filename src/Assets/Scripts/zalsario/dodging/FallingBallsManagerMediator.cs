using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class FallingBallsManagerMediator : Mediator
	{
		[Inject]
		public FallingBallsManagerView view {get;set;}

		[Inject]
		public GameOverSignal gameOver {get;set;}

		[Inject]
		public PlayerCollideSignal playerCollide{get;set;}

		[Inject]
		public MinigameFinalScoreSignal scoreSignal{ get; set;}

		[Inject]
		public PauseMinigameSignal pauseMinigameSignal{ get; set;}

		[Inject]
		public StartMinigameTimerSignal startMinigameTimer{ get; set;}

		[Inject]
		public EndMinigameTimerSignal endMinigameTimer{ get; set;}

		[Inject]
		public CritterIsStationarySignal critterIsStationary{ get; set;}

		[Inject]
		public MinigameScoreValueSignal minigameScoreValue{ get; set;}
		[Inject]
		public OnSkipMinigameSignal skipMiniGame{ get; set;}

		[Inject]
		public IMinigame minigame{ get; set;}

		public FallingBallsManagerMediator ()
		{
		}


		public override void OnRegister ()
		{
			startMinigameTimer.AddListener(OnStartGame);
			view.signalScore.AddListener(OnScoreDispatch);
			playerCollide.AddListener(OnPlayerCollide);
			pauseMinigameSignal.AddListener(OnPauseMinigame);
			endMinigameTimer.AddListener(OnEndMinigameTimer);
			critterIsStationary.AddListener(StationaryCritter);
			view.minigameScoreVal.AddListener(OnMinigameScoreValueDispatch);
			skipMiniGame.AddListener(SkipMiniGame);
 		}

		public override void OnRemove ()
		{
			startMinigameTimer.RemoveListener(OnStartGame);
			view.signalScore.RemoveListener(OnScoreDispatch);
			playerCollide.RemoveListener(OnPlayerCollide);
			pauseMinigameSignal.RemoveListener(OnPauseMinigame);
			endMinigameTimer.RemoveListener(OnEndMinigameTimer);
			critterIsStationary.RemoveListener(StationaryCritter);
			view.minigameScoreVal.RemoveListener(OnMinigameScoreValueDispatch);
			skipMiniGame.RemoveListener(SkipMiniGame);
		}
		public void OnStartGame(){
			Debug.Log ("START");

 			view.FallBalls ();

		}

		public void OnScoreDispatch(int score){
			MINIGAME_RESULT result;
 			if(score >=  minigame.greatValMin && score <= minigame.greatValMax){
				result = MINIGAME_RESULT.GREAT;
			}else if (score >= minigame.goodValMin && score <= minigame.goodValMax){
				result = MINIGAME_RESULT.GOOD;
			}else
				result = MINIGAME_RESULT.OK;

			Debug.Log("SCORE FROM ACTUAL MINIGAME" + result);
 			scoreSignal.Dispatch(result);
		}

		public void OnPlayerCollide(Transform collided){
 			view.OnPlayerCollide (collided);
		}

		private void OnEndMinigameTimer (){
			view.OnPlayerGameOver ();
		}
		
		public void OnPauseMinigame(bool isPaused){
			view.OnPause (isPaused);
		}

		private void StationaryCritter(){
			view.OnStationaryCritter ();
		}

		private void OnMinigameScoreValueDispatch(float scoreVal, float scoreValNotDecimal){
			minigameScoreValue.Dispatch (scoreVal, scoreValNotDecimal);
		}

		private void SkipMiniGame(){
			FallingBallsManagerView.gameOver = true;
			view.ReceiveSkipSignal ();
		}
	}


}
