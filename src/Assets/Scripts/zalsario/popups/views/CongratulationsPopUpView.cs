/*
 * Popup view that hides the preloader on Init and raises playNowSignal from PlayNow, so its
 * mediator grants the reward.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class CongratulationsPopUpView : View
	{
		public POPUP_TYPE popUpType;

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

		public Signal playNowSignal = new Signal();

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void PlayNow()
		{
			playNowSignal.Dispatch ();
		}
	}
}
