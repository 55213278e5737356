/*
 * Popup view whose DestroyPopUp raises its own signal carrying popUpType. The mediator forwards it
 * to the shared unload signal, and Init hides the preloader.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class InsufficientLoadPopUpView : View
	{
    public POPUP_TYPE popUpType;

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

    public Signal<POPUP_TYPE>unloadPopUpSignal = new Signal<POPUP_TYPE>();

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void DestroyPopUp()
		{
      unloadPopUpSignal.Dispatch(this.popUpType);
		}
	}
}
