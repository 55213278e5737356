/*
 * Connects the description-scroll signals to CommonScrollView while the mediator is registered. A
 * show signal writes its string into the view's label, and a hide signal destroys the whole scroll
 * object. Both listeners are removed in OnRemove, so a destroyed view is not called again.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CommonScrollMediator:Mediator
	{
		[Inject]
		public CommonScrollView view{get;set;}

		[Inject]
		public OnHideScrollDescriptionSignal hideDescriptionScroll{get;set;}

		[Inject]
		public OnShowScrollDescriptionSignal showDescriptionScroll{get;set;}

		public override void OnRegister ()
		{
			hideDescriptionScroll.AddListener(HideDescriptionScroll);
			showDescriptionScroll.AddListener(ShowDecriptionScroll);
		}

		public override void OnRemove ()
		{
			hideDescriptionScroll.RemoveListener(HideDescriptionScroll);
			showDescriptionScroll.RemoveListener(ShowDecriptionScroll);
		}

		void HideDescriptionScroll()
		{
			view.DestroyPage();
		}

		void ShowDecriptionScroll(string description)
		{
			view.SetDescription(description);
		}
	}
}
