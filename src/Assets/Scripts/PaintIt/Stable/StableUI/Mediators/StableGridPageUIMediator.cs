/*
 * Fills one grid page with eight items in a chain. On page init, the mediator records the page and
 * requests the first item. Each finish signal for an item then requests the next one, until all
 * eight exist, and the mediator then announces that the page is finished.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class StableGridPageUIMediator : Mediator
	{
		[Inject]
		public StableGridPageUIView view {get;set;}
		[Inject]
		public IPlayer player {get;set;}
		[Inject]
		public InitStableGridPageSignal initStableGridPage {get;set;}
		[Inject]
		public CreateStableGridPageItemSignal createStableGridPageItem {get;set;}
		[Inject]
		public FinishCreateStableGridPageItemSignal finishCreateStableGridPageItem {get;set;}
		[Inject]
		public FinishCreateStableGridPageSignal finishCreateStableGridPage {get;set;}
		
		public int itemNumber;
		/// <summary>
		/// A value of -1 means no page has been initialised yet.
		/// </summary>
		public int page = -1;

		public override void OnRegister ()
		{
			initStableGridPage.AddOnce(InitStableGridPage);
			finishCreateStableGridPageItem.AddListener(OnFinishCreateStableGridPageItem);
		}
		
		public override void OnRemove ()
		{
			initStableGridPage.RemoveListener(InitStableGridPage);
			finishCreateStableGridPageItem.RemoveListener(OnFinishCreateStableGridPageItem);
		}		
		
		void InitStableGridPage (int pageNumber)
		{
			page = pageNumber;
			// Page 2 covers items 16 to 23. Eight items per page is fixed here and in the bound
			// below.
			itemNumber = page * 8;
			createStableGridPageItem.Dispatch(view.itemGrid.gameObject, itemNumber);
		}
		
		void OnFinishCreateStableGridPageItem (int itemNumber)
		{
			this.itemNumber = itemNumber + 1;
			// After item 23 finishes on page 2, itemNumber becomes 24, which is not below 24, so
			// the else branch runs.
			if(this.itemNumber < page * 8 + 8){
				createStableGridPageItem.Dispatch(view.itemGrid.gameObject, this.itemNumber);
			} else {
				// The mediator unsubscribes once its page is complete, so later item finish
				// signals no longer drive this page.
				finishCreateStableGridPageItem.RemoveListener(OnFinishCreateStableGridPageItem);
				finishCreateStableGridPage.Dispatch(this.itemNumber);
			}
			view.itemGrid.Reposition();
		}

	}
}
