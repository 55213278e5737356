/*
 * Mediator for GameOverView that holds the injected game-over and score signals. OnScore passes a
 * score to the view's label; registration itself only logs.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario{
	public class GameOverMediator : Mediator {
		
		[Inject]
		public GameOverView view{get;set;}
		
		[Inject]
		public GameOverSignal gameOver{get;set;}
		
		[Inject]
		public ScoreSignal scoreSignal{get;set;}
		
		public override void OnRegister ()
		{
			Debug.Log("RECEIVED");

		}
		
		public override void OnRemove ()
		{
		}
		
		private void OnScore(int score){
			view.OnShowScore(score);
		}
	}
}
