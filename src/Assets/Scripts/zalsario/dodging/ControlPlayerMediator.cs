using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;

namespace zalsario{
	public class ControlPlayerMediator : Mediator {

		[Inject]
		public ControlPlayerView view{get;set;}

		[Inject]
		public MoveSignal moveSignal{get;set;}

		[Inject]
		public StopMovingSignal stopMove{get;set;}

		public ControlPlayerMediator () {
		}

		public override void OnRegister(){
			view.stopmoveSignal.AddListener (OnStopMoving);
			view.move.AddListener (OnMove);
			view.Init ();
		}

		public override void OnRemove(){
			view.stopmoveSignal.RemoveListener (OnStopMoving);
			view.move.RemoveListener (OnMove);
		}

		private void OnMove(bool moveDir){
			moveSignal.Dispatch(moveDir);
		}

		private void OnStopMoving(){
			stopMove.Dispatch();
		}

	}
}
