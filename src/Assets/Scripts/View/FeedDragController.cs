using UnityEngine;

namespace zalsario
{
	// Dragging a food onto the critter (FeedUIView.feedCollider) feeds it: CritterFedSignal(itemID).
	public class FeedDragController : UIDragDropItem
	{
		protected override void OnDragDropRelease(GameObject surface)
		{
			FeedUIView feedUI = FindObjectOfType<FeedUIView>();
			bool fed = surface != null && feedUI != null && feedUI.feedCollider != null
				&& feedUI.feedCollider.enabled && feedUI.feedCollider.gameObject == surface;
			FeedView feedView = GetComponent<FeedView>();
			bool last = fed && !cloneOnDrag && feedView.foodAmount <= 1;
			base.OnDragDropRelease(surface);
			if (fed)
			{
				feedUI.GetComponent<FeedUIMediator>().critterFed.Dispatch(feedView.itemID);
			}
			if (last)
			{
				Destroy(gameObject);
			}
			else if (transform.parent != null && transform.parent.GetComponent<UIGrid>() != null)
			{
				transform.parent.GetComponent<UIGrid>().Reposition();
			}
		}
	}
}
