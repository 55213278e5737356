/*
 * Shows one storage item as a card that can flip between a front with icon, name and quantity and
 * a back with name and description. Init subscribes a click handler on the StorageUIView according
 * to item type. A click passes consumable types to that handler and flips the card for any other
 * type. Depth setters order the card's sprites and labels against other widgets.
 */
using System;

using UnityEngine;

namespace zalsario
{
	public class StorageItem : MonoBehaviour
	{
		public delegate void OnClickItem(IItems item);
		public enum SHOP_ITEM_STATE { FRONT, BACK }
		
		[SerializeField]
		private UILabel itemName;
		[SerializeField]
		private UISprite itemIcon;
		[SerializeField]
		private UILabel itemQuantity;
		[SerializeField]
		private IItems item;
		[SerializeField]
		private StorageUIView storageView;
		
		[SerializeField]
		private GameObject frontItems;
		[SerializeField]
		private GameObject backItems;
		
		[SerializeField]
		private UILabel flippedItemDescription;
		[SerializeField]
		private UILabel flippedItemName;
		[SerializeField]
		private UISprite backFrame;
		
		[SerializeField]
		private GameObject goInfoBtn;
		[SerializeField]
		private GameObject goWindow;
		
		private string itemDescription;

		public bool showDesc;
		public TweenScale tweenScale;

		public event OnClickItem OnClickItemEvent;
		
		public void InitItem(IItems item, string quantity, StorageUIView storageView, string description)
		{
			this.storageView = storageView;
			this.item = item;
			switch(item.itemType){
				case "food":
				case "medicine":
					// Food and medicine share the ClickFood handler. Other types get no
					// subscription, and ClickItem flips the card for them instead.
					OnClickItemEvent += this.storageView.ClickFood;
					break;
				case "energy":
					OnClickItemEvent += this.storageView.ClickEnergy;
					break;
			}

			itemIcon.spriteName = item.iconName;
			itemName.text = item.title;
			// A quantity of "3" is shown as "x3".
			itemQuantity.text = "x" + quantity;

			itemDescription = description;

		}
		public void SetInfoBtnDepth(int depth){
			goInfoBtn.GetComponent<UISprite>().depth = depth;
		}

		public void SetWindowDepth(int depth){

			UISprite [] spriteList = goWindow.GetComponentsInChildren<UISprite>();
			for(int i = 0; i< spriteList.Length; i++){

				// Given depth 10, the sprite named "base" goes to 7 and the other window sprites
				// go to 10. Back labels then go to 15 and back sprites to 11.
				if(spriteList[i].name.Equals("base"))
					spriteList[i].depth = depth-3;
				else
					spriteList[i].depth = depth;
			}

			UILabel [] labelList = backItems.GetComponentsInChildren<UILabel>();

			for(int i = 0; i< labelList.Length; i++){
				labelList[i].depth = depth+5;
			}

			// This loop runs last, so a back sprite that is also under the window ends at depth+1.
			spriteList = backItems.GetComponentsInChildren<UISprite>();
			
			for(int i = 0; i< spriteList.Length; i++){
				spriteList[i].depth = depth+1;
			}
			
		}

		public void ClickItem()
		{	
			switch(item.itemType){
				case "food":
				case "energy":
				case "medicine":
					OnClickItemEvent(item);
					break;
				// For any non-consumable type, a click flips the card to show its info.
				default:
					OnClickInfo ();
					Debug.Log (item.itemType);
					break;

			}
		}

		public void OnClickInfo()
		{
			// Each call toggles the side that is shown. The tween runs the x scale from 1 to -1
			// when flipping to the back and from -1 to 1 when flipping to the front.
			showDesc = !showDesc;
			if(showDesc) {
				NGUITools.SetActive(frontItems, false);
				NGUITools.SetActive(backItems, true);
				tweenScale.to = new Vector3(-1,1,1);
				tweenScale.from = new Vector3(1,1,1);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();

				// The back text is filled only when the card flips to the back.
				flippedItemDescription.text = itemDescription;
				flippedItemName.text = item.title;

				backFrame.spriteName = "item-card-B";

				// Under this corporate setting, showing the back also notifies the tutorial
				// through the storage view's signal.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
					storageView.clickedForTutorialSignal.Dispatch();
				}
			} else {
				NGUITools.SetActive(frontItems, true);
				NGUITools.SetActive(backItems, false);
				tweenScale.to = new Vector3(1,1,1);
				tweenScale.from = new Vector3(-1,1,1);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
				
				backFrame.spriteName = "item-card-F";
			}
		}
	}
}
