/*
 * Join-now popup view: Init hides the preloader, CheckSubscriptionStatus asks the plugin singleton
 * to verify the subscription, and UnloadWindow tells the mediator to close.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class JoinNowPopUpView : View
	{
		public POPUP_TYPE popUpType;

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

		public Signal unloadWindowSignal = new Signal();

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void CheckSubscriptionStatus()
		{
			LanteviaPluginView.Instance.VerifySubscriptionStatus ();
		}

		public void UnloadWindow()
		{
			unloadWindowSignal.Dispatch ();
		}
	}
}
