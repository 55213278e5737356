/*
 * Bridges PlayerCollideView and app-wide signals. Global move and stop signals drive the view's
 * movement, while the view's collision and stationary events are re-sent as context-wide
 * PlayerCollideSignal and CritterIsStationarySignal. Each running frame's animated object goes to
 * the graphics manager for the run effect. OnRemove detaches every listener OnRegister adds, and
 * view.init runs only after they are attached.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

namespace zalsario{
	public class PlayerCollideMediator : Mediator {
	
		[Inject]
		public PlayerCollideView view{get;set;}
		
		[Inject]
		public GameOverSignal gameOver{get;set;}
		
		[Inject]
		public ScoreSignal scoreSignal{get;set;}
		
		[Inject]
		public PlayerCollideSignal playerCollide{get;set;}
		
		[Inject]
		public MoveSignal moveSignal{get;set;}
		
		[Inject]
		public StopMovingSignal stopMove{get;set;}
		
		[Inject]
		public CritterIsStationarySignal critterIsStationary{get;set;}
		
		[Inject]
		public IGFXManager gfxManager{get;set;}
		
		public override void OnRegister ()
		{
			view.playercollideSignal.AddListener(OnPlayerCollide);
			moveSignal.AddListener(OnMove);
			stopMove.AddListener(OnStopMove);
			
			view.critterIsStationary.AddListener(OnStationaryCritter);
			view.destroyFallingObject.AddListener(OnDestroyFallingObject);
			view.onMoveCritterSignal.AddListener(WhileMoving);
			
			view.init();
		}
		
		public override void OnRemove ()
		{
			view.playercollideSignal.RemoveListener(OnPlayerCollide);
			stopMove.RemoveListener(OnStopMove);
			moveSignal.RemoveListener(OnMove);
			view.critterIsStationary.RemoveListener(OnStationaryCritter);
			view.destroyFallingObject.RemoveListener(OnDestroyFallingObject);
			view.onMoveCritterSignal.RemoveListener(WhileMoving);
		}
		
		private void OnPlayerCollide(Transform collided){
			playerCollide.Dispatch(collided);
		}
		
		/// <summary>
		/// In the view, true means move left and false means move right.
		/// </summary>
		private void OnMove(bool moveDir){
			view.OnMoveLeftRight(moveDir);
		}
		
		private void OnStopMove(){
			view.StopMove();
		}
		
		private void OnStationaryCritter(){
			critterIsStationary.Dispatch();
		}
		
		private void OnDestroyFallingObject(){
		}
		
		private void WhileMoving(GameObject go){
			
			// The view raises this on every physics step while moving, so the effect is applied
			// again each step.
			gfxManager.ApplyMinigameGFX(go, "MINIGAME_RUN", true, MINIGAME_TYPE.MINIGAME_DODGE);
			
		}
		
		
	}
}
