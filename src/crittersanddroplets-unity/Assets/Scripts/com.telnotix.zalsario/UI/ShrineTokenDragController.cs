/*
 * Drives dragging a token out of the shrine's scroll list. Starting a drag freezes the token's
 * scroll scaling and collider and lays the list out again. Releasing the token on the object named
 * Window hands it to its ShrineTokenView to extract a critter; any other release restores
 * scrolling and the collider.
 */
using UnityEngine;

namespace zalsario
{
	using UnityEngine;

	public class ShrineTokenDragController : UIDragDropItem
	{
	    private ShrineTokenView stv;
		private ShrineTokenView originalStv;
		private int rarity;
		
		#region methods
		protected override void OnDragDropStart()
		{
			// Scroll scaling and the collider stay off for the whole drag and are turned back on
			// only in the release branches that do not extract.
			GetComponent<ShrineTokenScroll>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;	
			base.OnDragDropStart();
			stv = GetComponent<ShrineTokenView>();
			stv.numLbl.gameObject.SetActive(false);		
			UIWrapContent wrapContent = transform.parent.GetComponent<UIWrapContent>();
			UICenterOnChild centerOnChild = transform.parent.GetComponent<UICenterOnChild>();	
			if(wrapContent != null && wrapContent.enabled) {		
				wrapContent.SortBasedOnScrollMovement();
  				wrapContent.WrapContent();
			}
			if(centerOnChild != null && centerOnChild.enabled) {
				centerOnChild.Recenter();
			}
		}

		protected override void OnDragDropRelease(GameObject surface)
		{
			stv = GetComponent<ShrineTokenView>();

			// Skip if we aren't doing a reorder, or if we aren't over any surface.
			if (surface != null) {
				if (surface.name == "Window") {
					stv.Drop();
					base.OnDragDropRelease(surface);
					GetComponent<ShrineTokenView>().DispatchExtractSignal(gameObject);
				} else {
					stv.Drop();
					GetComponent<ShrineTokenScroll>().enabled = true;
					GetComponent<BoxCollider>().enabled = true;
					base.OnDragDropRelease(surface);
				}
				stv.Drop();
			} else {
				stv.Drop();
				
				GetComponent<ShrineTokenScroll>().enabled = true;
				GetComponent<BoxCollider>().enabled = true;
        		base.OnDragDropRelease(surface);
			}			
		}		
		#endregion
	}
}
