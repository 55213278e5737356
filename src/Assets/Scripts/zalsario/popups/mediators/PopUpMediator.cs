using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	// shows a popup and closes it on UnloadPopUpSignal of its type
	public class PopUpMediator<T> : Mediator where T : PopUpView
	{
		[Inject]
		public T view { get; set; }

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

		protected virtual void UnloadWindow()
		{
			unloadPopUpSignal.Dispatch (view.popUpType);
		}
	}
}
