/*
 * Connects a CircleView to the minigame's signals. The view's round score and target-result string
 * are forwarded out as signals, and incoming start, tap, pause and skip signals are relayed to the
 * view. Listeners are added on register and removed on remove, and the view is initialised after
 * they are attached.
 */
using UnityEngine;
using strange.extensions.mediation.impl;


namespace zalsario
{
	public class CircleMediator : Mediator
	{	
		[Inject] public CircleView view { get; set; }
		[Inject] public TapSignal tapSignal { get; set;}
		[Inject] public SendRoundScoreSignal sendRoundScore { get; set;}
		[Inject] public SendTargetResultSignal sendTargetResult {get;set;}	
		[Inject] public PauseMinigameSignal pauseMinigame { get; set; }	
		[Inject] public StartMinigameRoundSignal startMinigameRound { get; set;}	
		[Inject] public OnSkipMinigameSignal skipMiniGame {get;set;}	
		/// <summary>
		/// Stays false until a round starts, so taps before the first round are ignored; nothing
		/// here sets it back to false.
		/// </summary>
		private bool minigameStart;
		
		public override void OnRegister()
		{			
			view.EndOfRoundSignal.AddListener(OnEndOfRound);			
			view.TargetResultSignal.AddListener(OnTargetResult);
			startMinigameRound.AddListener (OnStartMinigameRound);
			tapSignal.AddListener(OnTapSignal);
			pauseMinigame.AddListener (OnPauseMinigame);		
			skipMiniGame.AddListener (SkipMiniGame);

			view.init ();
		}
		
		public override void OnRemove()
		{			
			view.EndOfRoundSignal.RemoveListener(OnEndOfRound);
			view.TargetResultSignal.RemoveListener(OnTargetResult);
			startMinigameRound.RemoveListener(OnStartMinigameRound);
			tapSignal.RemoveListener(OnTapSignal);
			skipMiniGame.RemoveListener(SkipMiniGame);	
			pauseMinigame.RemoveListener(OnPauseMinigame);	
		}
		
		private void OnStartMinigameRound()
		{
			minigameStart = true;
			view.OnStartMinigameRound ();
		}
		
		private void OnEndOfRound(int roundScore)
		{
			sendRoundScore.Dispatch(roundScore);			
		}
		
		private void OnTargetResult(string targetResult)
		{
			sendTargetResult.Dispatch(targetResult);	
		}
		
		private void OnTapSignal()
		{
			if (minigameStart) {
				view.RecordInput();
			}
		}
		
		/// Signal minigame scripts to halt current action, without consequence 
		private void OnPauseMinigame(bool isPaused)
		{			
			// The pause flag is passed through unchanged, so the same handler covers both pausing
			// and resuming.
			view.OnPause (isPaused);
		}

		
		private void SkipMiniGame()
		{
			view.ReceiveSkipSignal();
		}
	}
}
