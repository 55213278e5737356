using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.mediation.api;

namespace zalsario
{
	//MEDIATORS ALWAYS EXTEND THE BASE MEDIATOR (UNLESS THEY EXTEND ANOTHER MEDIATOR)
	//ALSO REMEMBER TO BIND THIS MEDIATOR TO ITS VIEW!
	public class UpButtonMediator : Mediator
	{
		[Inject]
		public UpButtonSignal upButtonSignal { get; set; }

		//MEDIATORS MUST HAVE A REFERENCE TO THEIR VIEW
		[Inject]
		public UpButtonView view { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public PlayerHasStoppedTappingSignal playerHasStoppedTappingSignal { get;set;}

		[Inject]
		public NotTappingSignal notTappingSignal { get; set; }

		private UIEventTrigger uiTrigger;

		/// <summary>
		/// Starts at 1 and drains at 5 per second, so about 0.2 s without taps ends tapping.
		/// </summary>
		private float timeNotTapped;
		private float timeTapped;
		private bool pressed;
		private bool tapped;

		public override void OnRegister()
		{
			//VERY IMPORTANT THAT YOU REMEMBER TO REMOVE THIS LISTENER!
			//SERIOUS MEMORY LEAKS OCCUR WHEN LISTENERS STICK AROUND
			//WHENEVER YOU ADD A LISTENER, YOU SHOULD IMMEDIATELY ADD THE REMOVE TO THE OnRemove();

			//THE MEDIATOR'S ONLY JOB IS TO RESPOND TO SIGNALS AND/OR MAP THEM TO OTHER EVENT LOCATIONS, IN THIS CASE THE CONTEXT
			view.upButtonTapped.AddListener(Tapping);
			view.notTapping.AddListener (NotTapping);

			timeNotTapped = 1.0f;
			// Starting as tapped keeps the drain from running before the first tap.
			tapped = true;
			uiTrigger = this.gameObject.GetComponent<UIEventTrigger> ();
			view.Init ();
		}

		public override void OnRemove()
		{
			view.upButtonTapped.RemoveListener(Tapping);
			view.notTapping.RemoveListener (NotTapping);
		}

		void Update()
		{
			if (tapped) {
				timeNotTapped = 1.0f;
			} else if (!tapped){ 
				timeNotTapped -= Time.deltaTime * 5f;
				// dispatchedOnce lives in shared settings and Tapping clears it.
				if (timeNotTapped <= 0.0f && !gameSettings.dispatchedOnce)
				{
					Debug.Log ("PLAYER HAS STOPPED TAPPING");
					notTappingSignal.Dispatch ();
					gameSettings.dispatchedOnce = true;
					playerHasStoppedTappingSignal.Dispatch();
					// Stops further draining; the arrow is frozen and the collider off, so no more
					// taps register.
					tapped = true;
					gameSettings.stopArrow = true;
					this.gameObject.GetComponent<BoxCollider>().enabled = false;

				}
			}

			if(timeNotTapped < 0.0f)
			{
				timeNotTapped = 0.0f;
			}

			if(pressed)
			{
				timeTapped += Time.deltaTime;
			}

			// 0.2 s after a tap the drain starts, so the stop fires about 0.4 s after the last
			// tap.
			if (tapped && timeTapped > 0.2f)
			{
				uiTrigger.enabled = false;
				NotTapping ();
			}
		}

		public void Tapping()
		{
			Debug.Log ("TAPPING");
			// MeterMediator turns the arrow on this signal.
			upButtonSignal.Dispatch ();
			pressed = true;
			timeTapped = 0.0f;
			tapped = true;
			// Each tap resets both timers and re-arms the stop signal.
			timeNotTapped = 1.0f;
			uiTrigger.enabled = true;

			gameSettings.dispatchedOnce = false;
		}

		public void NotTapping()
		{
			tapped = false;
			pressed = false;
			timeTapped = 0.0f;
		}
	}
}
