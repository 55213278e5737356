/*
 * Shop card that flips between a front face with the buy button and a back face with the
 * description. OnClickInfo toggles state and starts a mirroring scale tween with both faces
 * hidden, and OnFinishedTweenScale then shows the face that matches state. A buy click on the
 * front raises OnClickBuyEvent with itemIndex, while on the back it flips the card to the front
 * instead. The price and quantity helpers switch which currency icon is visible.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ShopItemUI : MonoBehaviour
	{
		public delegate void OnClickBuy(int idx);
		public event OnClickBuy OnClickBuyEvent;

		public enum SHOP_ITEM_STATE
		{
			FRONT,
			BACK
		}

		public GameObject frontItems;
		public GameObject backItems;
		public UISprite itemImg;
		public UILabel itemPrice;
		public UILabel itemName;
		public UILabel itemQuantity;

		public UILabel quantityLbl;
		public UISprite rubyIconQuantity;
		public UISprite coinIconQuantity;


		public UILabel itemDesc;
		public UILabel itemNameBack;

		/// <summary>
		/// Sent with OnClickBuyEvent so the listener can tell which card was bought.
		/// </summary>
		public int itemIndex;

		IPlayer player = new Player();

		public UISprite rubyIcon;
		public UISprite coinIcon;
		public UISprite soldRubyIcon;
		public UISprite soldCoinIcon;
		public UIWidget[] window;

		public bool showDesc = false;

		public TweenScale tweenScale;

		private SHOP_ITEM_STATE state;

		public string item;

		public void Start ()
		{
			state = SHOP_ITEM_STATE.FRONT;
			// The back face gets the front name once at start; later changes to itemName are not
			// copied.
			itemNameBack.text = itemName.text;

			NGUITools.SetActive(frontItems, true);
			NGUITools.SetActive(backItems, false);
		}

		public void OnClickBuyBtn ()
		{
			switch (state) {
			case SHOP_ITEM_STATE.FRONT:
				Debug.Log ("CLICK Buy " + name);
				// These name checks only log; the event below is raised for every name.
				if (name.Contains ("zoin")) {
					Debug.Log ("CONTAINS ZOIN");
				} else if (name.Contains ("food") || name.Contains ("energy")) {
					Debug.Log ("CONTAINS ENERGY/FOOD");
				} else if (name.Contains ("critters")) {
					Debug.Log ("CONTAINS CRITTERS");
				}
			
				OnClickBuyEvent (itemIndex);
				break;
			case SHOP_ITEM_STATE.BACK:
				OnClickInfo ();
				break;
			}
		}

		public void OnClickInfo ()
		{
			// A flip animates the x scale between 1 and -1 and puts window[0] behind at depth -5
			// or in front at depth 5.
			showDesc = !showDesc;

			if (showDesc) {
				state = SHOP_ITEM_STATE.BACK;

				NGUITools.SetActive (frontItems, false);
				NGUITools.SetActive (backItems, false);
	
				tweenScale.to = new Vector3 (-1, 1, 1);
				tweenScale.from = new Vector3 (1, 1, 1);

				tweenScale.ResetToBeginning ();
				tweenScale.PlayForward ();

				window [0].depth = -5;
			} else {
				state = SHOP_ITEM_STATE.FRONT;

				NGUITools.SetActive (frontItems, false);
				NGUITools.SetActive (backItems, false);

				tweenScale.to = new Vector3 (1, 1, 1);
				tweenScale.from = new Vector3 (-1, 1, 1);

				tweenScale.ResetToBeginning ();
				tweenScale.PlayForward ();

				window [0].depth = 5;
			}
		}

		/// <summary>
		/// OnClickInfo hides both faces, so the card stays blank after a flip until this runs.
		/// </summary>
		public void OnFinishedTweenScale ()
		{
			switch (state) {
			case SHOP_ITEM_STATE.FRONT:
				NGUITools.SetActive (frontItems, true);
				NGUITools.SetActive (backItems, false);
				break;
			case SHOP_ITEM_STATE.BACK:
				NGUITools.SetActive (frontItems, false);
				NGUITools.SetActive (backItems, true);
				break;
			}
		}
			
		public void DisplayPrice(string price, ITEM_CURRENCY currencyUsed)
		{
			itemPrice.text = price;
			switch (currencyUsed) {
			case ITEM_CURRENCY.RUBY:
				NGUITools.SetActive (rubyIcon.gameObject, true);
				NGUITools.SetActive (coinIcon.gameObject, false);
				break;
			case ITEM_CURRENCY.COIN:
				NGUITools.SetActive (rubyIcon.gameObject, false);
				NGUITools.SetActive (coinIcon.gameObject, true);
				break;
			// Any other currency hides both icons and leaves only the price text.
			default:
				NGUITools.SetActive (rubyIcon.gameObject, false);
				NGUITools.SetActive (coinIcon.gameObject, false);
				break;
			}
		}

		public void DisplayQuantitySold(string quantity, ITEM_CURRENCY currencyUsed)
		{
		}

		/// <summary>
		/// Dropping all subscribers keeps listeners from being reached through a destroyed card.
		/// </summary>
		public void OnDestroy()
		{
			OnClickBuyEvent = null;
		}

		public void DisplayRubyQuantity(string quantity)
		{
			quantityLbl.gameObject.SetActive (true);
			quantityLbl.text = quantity;

			NGUITools.SetActive (rubyIconQuantity.gameObject, true);
			NGUITools.SetActive (coinIconQuantity.gameObject, false);
		}

		public void DisplayCoinQuantity(string quantity)
		{
			quantityLbl.gameObject.SetActive (true);
			quantityLbl.text = quantity;

			NGUITools.SetActive (rubyIconQuantity.gameObject, false);
			NGUITools.SetActive (coinIconQuantity.gameObject, true);
		}
	}
}
