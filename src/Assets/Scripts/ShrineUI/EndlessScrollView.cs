using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	// The ui_endless_scroll_ngui widget (the shrine's token scroll).
	public class EndlessScrollView : View
	{
		public GameObject scrollRoot;

		internal void SetVisible(bool visible)
		{
			NGUITools.SetActive(scrollRoot != null ? scrollRoot : gameObject, visible);
		}

		internal void ResetScroll()
		{
			UIGrid grid = GetComponentInChildren<UIGrid>();
			if (grid != null)
			{
				grid.Reposition();
			}
			EndlessScrollWrapContent wrapContent = GetComponentInChildren<EndlessScrollWrapContent>();
			if (wrapContent != null)
			{
				wrapContent.SortBasedOnScrollMovement();
				wrapContent.WrapContent();
			}
		}
	}
}
