/*
 * Connects one stable grid item view to the player data and to the shared selection and enable
 * signals. When the item-init signal arrives, the mediator picks locked, empty or critter for the
 * slot and then dispatches the finish signal, which drives the page mediator to create the next
 * item. Clicks on the view are turned into a select signal plus a deselect broadcast. Disable and
 * enable signals apply only to items whose button type matches.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class StableCritterUIMediator : Mediator
	{
		[Inject]
		public StableCritterUIView view {get;set;}
		[Inject]
		public IPlayer player {get;set;}
		[Inject]
		public InitStableGridPageItemSignal initStableGridItem {get;set;}
		[Inject]
		public FinishCreateStableGridPageItemSignal finishCreateStableGridPageItem {get;set;}
		[Inject]
		public SelectItemSignal selectItem {get;set;}
		[Inject]
		public DeselectItemSignal deselectItem {get;set;}
		
		[Inject]
		public DisableItemSignal disableItem {get;set;}
		[Inject]
		public EnableItemSignal enableItem {get;set;}

		public override void OnRegister ()
		{
			view.selectItemCritter.AddListener(OnSelectItemCritter);
			view.selectItemEmpty.AddListener(OnSelectItemEmpty);
			view.selectItemLocked.AddListener(OnSelectItemLocked);
			deselectItem.AddListener(DeselectItem);

			disableItem.AddListener(OnDisableItem);
			enableItem.AddListener(OnEnableItem);

			// AddOnce means the mediator handles only the first init dispatch after it registers.
			// Items are created one at a time, so that dispatch carries this item's own number.
			initStableGridItem.AddOnce(InitStableGridItem);
		}
		public override void OnRemove ()
		{
			view.selectItemCritter.RemoveListener(OnSelectItemCritter);
			view.selectItemEmpty.RemoveListener(OnSelectItemEmpty);
			view.selectItemLocked.RemoveListener(OnSelectItemLocked);
			deselectItem.RemoveListener(DeselectItem);
			
			disableItem.RemoveListener(OnDisableItem);
			enableItem.RemoveListener(OnEnableItem);

			initStableGridItem.RemoveListener(InitStableGridItem);
		}

		/// <summary>
		/// With stableSize 10 and 4 critters, item 2 becomes an empty slot and is then filled as a
		/// critter, item 6 stays empty, and item 12 is locked. The critter check sits inside the
		/// stableSize check, so a critter beyond stableSize shows as locked.
		/// </summary>
		void InitStableGridItem(int itemNumber){ 
			if(itemNumber < player.stableSize){
				view.InitEmptySlot(itemNumber);
				if(itemNumber < player.critters.Length){
					view.InitCritterSlot(itemNumber,player.critters[itemNumber]);
				}
			} else {
				view.InitLockedSlot(itemNumber);
			}
			// The finish signal is dispatched for every branch, so the page's chain of item
			// creation keeps going even for locked slots.
			finishCreateStableGridPageItem.Dispatch(itemNumber);
		}

		void OnDisableItem(BUTTON_TYPE buttonType)
		{
			if(view.buttonType == buttonType)
			{
				view.DisableItem();
			}
		}
		
		void OnEnableItem(BUTTON_TYPE buttonType)
		{
			if(view.buttonType == buttonType)
			{
				view.EnableItem();
			}
		}

		void OnSelectItemCritter ()
		{
			selectItem.Dispatch(view);
			// Broadcasting this slot's index makes every other item reset its outline, while this
			// item keeps its highlight.
			deselectItem.Dispatch(view.slotIndex);
		}

		void OnSelectItemEmpty ()
		{
			selectItem.Dispatch(view);
			deselectItem.Dispatch(view.slotIndex);
		}

		void OnSelectItemLocked ()
		{
			selectItem.Dispatch(view);
			deselectItem.Dispatch(view.slotIndex);
		}

		void DeselectItem (int selectedItemId)
		{
			view.DeselectItem(selectedItemId);
		}

	}
}
