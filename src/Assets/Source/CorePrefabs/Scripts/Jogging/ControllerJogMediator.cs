/*
 * Links the jog controller view to the context. On registration it initialises the view and passes
 * the view's on-ground and jump-done booleans on as CritterOnGroundSignal and
 * CritterOnJumpDoneSignal. The jump-up and jump-down handlers are subscribed but have empty
 * bodies. OnRemove detaches the same listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using strange.extensions.dispatcher.eventdispatcher.impl;

namespace zalsario
{
	public class ControllerJogMediator : Mediator
	{
		[Inject]
		public ControllerJogView view {get;set;}

		[Inject]
		public CritterJumpUpSignal critterJumpUpSignal {get;set;}

		[Inject]
		public CritterJumpDownSignal critterJumpDownSignal {get;set;}

		[Inject]
		public CritterOnGroundSignal critterOnGround {get;set;}

		[Inject]
		public CritterOnJumpDoneSignal critterOnJumpDone {get;set;}



		public override void OnRegister ()
		{
			// init records the view's x at registration as both clamp bounds, so that position
			// becomes the farthest right the jogger may go.
			view.init ();

			critterJumpUpSignal.AddListener(JumpUp);
			critterJumpDownSignal.AddListener(JumpDown);

			view.onGroundSignal.AddListener (OnGroundEvent);
			view.onJumpDone.AddListener (OnJumpDoneEvent);
		}

		public override void OnRemove()
		{
			critterJumpUpSignal.RemoveListener(JumpUp);
			critterJumpDownSignal.RemoveListener(JumpDown);

			view.onGroundSignal.RemoveListener (OnGroundEvent);
			view.onJumpDone.RemoveListener (OnJumpDoneEvent);
		}

		public void JumpUp(GameObject GO)
		{
		}

		public void JumpDown(GameObject GO)
		{
		}

		private void OnGroundEvent(bool val)
		{
			critterOnGround.Dispatch (val);
		}

		private void OnJumpDoneEvent(bool val)
		{
			critterOnJumpDone.Dispatch (val);
		}

	}
}
