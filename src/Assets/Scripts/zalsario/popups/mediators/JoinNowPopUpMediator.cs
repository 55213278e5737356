/*
 * Turns the view's parameterless unload signal into a shared UnloadPopUpSignal carrying the view's
 * popup type, and destroys this object when that type comes back.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.mediation.api;

namespace zalsario
{
	public class JoinNowPopUpMediator : Mediator
	{
		[Inject]
		public JoinNowPopUpView view { get; set; }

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
			// Only a matching type destroys the window; unloads meant for other popups pass by.
			if (type == this.view.popUpType)
			{
				GameObject.Destroy (this.gameObject);
			}
		}

		private void UnloadWindow()
		{
			unloadPopUpSignal.Dispatch (view.popUpType);
		}
	}
}
