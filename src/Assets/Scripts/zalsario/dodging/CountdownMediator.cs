using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class CountdownMediator : Mediator
	{
		[Inject]
		public CountdownView view {get;set;}

		[Inject]
		public StartGameSignal startGame{ get; set; }

		[Inject]
		public IGameSettingsModel gameSettings{ get; set;}

		[Inject]
		public IAssistant assistant{ get; set;}

		[Inject]
		public HideAssistantSignal hideAssistant{get;set;}

		[Inject]
		public StartMinigame startMinigameSignal{get;set;}

		public CountdownMediator ()
		{
			
		}

		public override void OnRegister(){
			startMinigameSignal.AddListener (OnStartMinigame);
			view.finishCountdownSignal.AddListener (OnFinishCountdown);
		}

		public override void OnRemove(){
			startMinigameSignal.RemoveListener (OnStartMinigame);
			view.finishCountdownSignal.RemoveListener (OnFinishCountdown);
		}

		private void OnFinishCountdown(){
			startGame.Dispatch ();
			view.HideCountdown ();
 			Debug.Log ("FINISH COUNTDOWN");
		}
			
		private void OnStartMinigame(){
			view.OnReceiveStartMinigame ();
		}

		private void OnPauseMinigame(){

		}
	}
}
