using System.Collections;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class EndlessScrollMediator : Mediator
	{
		[Inject] public EndlessScrollView view { get; set; }
		[Inject] public OnHideScrollViewSignal hideScrollView { get; set; }
		[Inject] public OnShowScrollViewSignal showScrollView { get; set; }
		[Inject] public ResetScrollViewSignal resetScrollView { get; set; }
		[Inject] public ScrollTokenDestroyedSignal scrollTokenDestroyed { get; set; }

		public override void OnRegister()
		{
			hideScrollView.AddListener(OnHide);
			showScrollView.AddListener(OnShow);
			resetScrollView.AddListener(OnReset);
			scrollTokenDestroyed.AddListener(OnTokenDestroyed);
		}

		public override void OnRemove()
		{
			hideScrollView.RemoveListener(OnHide);
			showScrollView.RemoveListener(OnShow);
			resetScrollView.RemoveListener(OnReset);
			scrollTokenDestroyed.RemoveListener(OnTokenDestroyed);
		}

		private void OnHide()
		{
			view.SetVisible(false);
		}

		private void OnShow()
		{
			view.SetVisible(true);
		}

		private void OnReset()
		{
			view.SetVisible(true);
			view.ResetScroll();
		}

		private void OnTokenDestroyed()
		{
			if (this != null && gameObject.activeInHierarchy)
			{
				StartCoroutine(ResetNextFrame());
			}
		}

		// a destroyed token leaves its grid at the end of the frame
		private IEnumerator ResetNextFrame()
		{
			yield return null;
			view.ResetScroll();
		}
	}
}
