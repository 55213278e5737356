using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class RegistrationMediator : Mediator
	{
		[Inject]
		public RegistrationView view { get; set; }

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
		}
	}
}
