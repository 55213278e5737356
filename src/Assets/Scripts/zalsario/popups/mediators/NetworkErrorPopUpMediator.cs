using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class NetworkErrorPopUpMediator : Mediator
	{
		public static POPUP_TYPE lastPopupType = POPUP_TYPE.NONE;

		[Inject]
		public LoadPopUpSignal loadPopUpSignal { get; set; }
		[Inject]
		public NetworkErrorPopUpView view { get; set; }

		[Inject]
		public UnloadPopUpSignal unloadPopUpSignal { get; set; }

		public override void OnRegister()
		{
			unloadPopUpSignal.AddListener (DestroyWindow);
			view.unloadWindowSignal.AddListener (UnloadWindow);

			view.Init ();
		}

		public override void OnRemove()
		{
			unloadPopUpSignal.RemoveListener (DestroyWindow);
			view.unloadWindowSignal.RemoveListener (UnloadWindow);
		}

		private void DestroyWindow(POPUP_TYPE type)
		{
			if (type == this.view.popUpType)
			{
				GameObject.Destroy (this.gameObject);
			}
		}

		private void UnloadWindow()
		{
			unloadPopUpSignal.Dispatch (view.popUpType);
			// try again with the popup that failed
			if (lastPopupType != POPUP_TYPE.NONE)
			{
				loadPopUpSignal.Dispatch (lastPopupType, false);
			}
		}
	}
}
