/*
 * Registers the daily rewards view and destroys its object when UnloadPopUpSignal carries the
 * view's type; the claim itself runs in the view.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using AssemblyCSharp;
using strange.extensions.mediation.api;

namespace zalsario
{
	public class DailyRewardsPopUpMediator : Mediator
	{
		[Inject]
		public DailyRewardsPopUpView view { get; set; }

		[Inject]
		public UnloadPopUpSignal unloadPopUpSignal { get; set; }

		public override void OnRegister()
		{
			unloadPopUpSignal.AddListener (DestroyWindow);

			view.Init ();
		}

		public override void OnRemove()
		{
			unloadPopUpSignal.RemoveListener (DestroyWindow);
		}

		private void DestroyWindow(POPUP_TYPE type)
		{
			// Other popup types on the shared signal are ignored.
			if (type == this.view.popUpType)
			{
				GameObject.Destroy (this.gameObject);
			}
		}
	}

}
