/*
 * Ties the global pause signal to FallingScriptView. Registration calls init unpaused, which
 * pushes the ball downward, and each pause signal re-runs init with the flag so time scale follows
 * pause state.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class FallingScriptMediator : Mediator{
		
	
		[Inject]
		public FallingScriptView view { get; set; }
		
		[Inject]
		public PauseMinigameSignal pauseMinigameSignal{get; set;}
		
		public override void OnRegister ()
		{
			
			pauseMinigameSignal.AddListener (OnPauseMinigame);
			view.init(false);
		}
		
		public override void OnRemove ()
		{
			pauseMinigameSignal.RemoveListener (OnPauseMinigame);
		}
		
      void OnPauseMinigame(bool isPaused){
		view.init(isPaused);
		
		Debug.Log("**********PAUSE MINIGAME"+isPaused);
      }
      
	}
}
