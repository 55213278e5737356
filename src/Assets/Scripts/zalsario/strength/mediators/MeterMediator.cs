/*
 * Drives a meter arrow: each up-button tap turns it 18 degrees, and on every frame the view's
 * signal runs MakeArrowMoveBack, which drags it back toward zero. Update copies the arrow's
 * rounded z angle into the shared settings, and the back-movement checks read that stored copy,
 * not the transform. Both movements stop while paused or while stopArrow is set, and CleanUp
 * resets the rotation.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class MeterMediator : Mediator
	{
		[Inject]
		public MeterView view { get; set; }

		[Inject]
		public UpButtonSignal upButtonSignal { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public CleanUpSignal cleanUpSignal { get; set; }

		[Inject]
		public MeterIsZero meterIsZero{get;set;}

		[Inject]
		public TimerHasEndedSignal timerHasEndedSignal { get;set; }

		public override void OnRegister()
		{
			upButtonSignal.AddListener (Tapping);
			view.moveArrowBackSignal.AddListener (MakeArrowMoveBack);
			cleanUpSignal.AddListener (CleanUp);
		}

		public override void OnRemove()
		{
			upButtonSignal.RemoveListener (Tapping);
			view.moveArrowBackSignal.RemoveListener (MakeArrowMoveBack);
			cleanUpSignal.RemoveListener (CleanUp);
		}

		public void Tapping()
		{
            if (!gameSettings.paused && !gameSettings.stopArrow)
            {
                this.gameObject.transform.Rotate(0.0f, 0.0f, Mathf.Round(18.0f));
            }
		}

		void Update()
		{
			gameSettings.arrowRotation = Mathf.Round(this.gameObject.transform.localEulerAngles.z);
		}

		public void MakeArrowMoveBack()
		{
            if (!gameSettings.paused && !gameSettings.stopArrow)
            {

                // Unity reports z from 0 to 360, so an angle that swings below zero reads above
                // 180 and does not count as raised.
                if (gameSettings.arrowRotation > 0.0f && gameSettings.arrowRotation < 180f)
                {
                    view.rotate = true;
                }
                else
                {
                    view.rotate = false;
                }

                if (view.rotate && !view.stopRotating)
                {
                    this.gameObject.transform.Rotate (0.0f, 0.0f, Mathf.Round(-1.0f));
                }
                else
                {

                }
                // At 179 or 180 the arrow is knocked back 18 degrees, which is one tap's worth.
                if (gameSettings.arrowRotation <= 180f && gameSettings.arrowRotation >= 179f)
                {
                    this.gameObject.transform.Rotate(0.0f, 0.0f, Mathf.Round(-18f));
                }
                if (gameSettings.arrowRotation > 180.0f)
                {
                    this.gameObject.transform.Rotate(0.0f, 0.0f, Mathf.Round(-18.0f));
                }

                // A stored angle such as 355 also passes the check above, so the -18 turn runs
                // first, but this reset overrides it and leaves the arrow at zero.
                if(gameSettings.arrowRotation > 350.0f)
                {
                    this.gameObject.transform.rotation = Quaternion.identity;
                }

                // Angles are rounded, so zero is hit exactly, and this dispatches on every frame
                // the arrow rests at zero.
                if (gameSettings.arrowRotation <= 0.0f)
                {
                    meterIsZero.Dispatch();
                }
            }
		}

		public void CleanUp()
		{
			this.gameObject.transform.rotation = Quaternion.identity;
		}
	}
}
