/*
 * Connects MinigameTimerView to the rest of the app. The global StartGameSignal calls view.init,
 * and the view's own start and end timer signals are re-dispatched as the injected
 * StartMinigameTimerSignal and EndMinigameTimerSignal. OnRemove drops the same three listeners, so
 * a removed view no longer reacts.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class MinigameTimerMediator : Mediator 
	{
		#region Injections
		[Inject]
		public MinigameTimerView view { get; set;}
		
		[Inject]
		public StartGameSignal startGame { get; set;}
		
		[Inject]
		public StartMinigameTimerSignal startMinigameTimer { get; set; }
		
		[Inject]
		public EndMinigameTimerSignal endMinigameTimer { get; set; }
		#endregion
		
		public override void OnRegister()
		{
			startGame.AddListener(OnStartGame);
			
			view.startMinigameTimer.AddListener(OnStartMinigameTimer);
			
			view.endMinigameTimer.AddListener(OnEndMinigameTimer);
		}
		
		public override void OnRemove()
		{
			startGame.RemoveListener(OnStartGame);
			
			view.startMinigameTimer.RemoveListener(OnStartMinigameTimer);
			
			view.endMinigameTimer.RemoveListener(OnEndMinigameTimer);
		}
		
		private void OnStartGame()
		{
			view.init();
		}
		
		private void OnStartMinigameTimer()
		{
			startMinigameTimer.Dispatch();
		}
		
		private void OnEndMinigameTimer()
		{
			endMinigameTimer.Dispatch();
		}
	}
}
