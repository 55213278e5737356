/*
 * Quantity picker for a purchase: init sets the unit price and currency, and the plus, minus, hold
 * and text-entry handlers keep itemCount, the text box and the price label in step. They also hold
 * the count within what the player's coins or gems can pay. itemCount is the working value, the
 * text box shows it, and priceAmount is recomputed as itemCount × priceVal on each change.
 * OnClickOk dispatches the final total and count through clickOkBtn, and OnClose stops the label
 * refresher and destroys the picker.
 */
using System;
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ItemQuantityView : View
	{
		[Inject] public IPlayer player{ set;  get;}
		[Inject] public IRoutineRunner routine { get; set; }
		public UIInput itemCountTextBox;
		public UILabel priceLabel;
		public UISprite currencyImage;
		public TweenColor tweenColor;
		public UILabel message;
		public UILabel currencyLabel;

		private float priceAmount;
		private int itemCount1 = 0;
		public ShopItemUI shopItemUI = new ShopItemUI();
		/// <summary>
		/// Carries the total price and then the item count when OK is pressed.
		/// </summary>
		internal Signal<int,int> clickOkBtn = new Signal<int, int>();

		public UISprite okButton;
		public Color enabledColor;
		public Color disabledColor;

		private int itemCount = 1;
		private int priceVal = 0;
		private float itemCntAddRuby = 0f;
		private float itemCntAddCoin = 0f;
		private float itemCntSubtract = 0f;

		private float currentTimeAdd = 0;
		private float timeIntervalAdd = 0.2f;

		private float currentTimeSubtract = 0;
		private float timeIntervalSubtract = 0.2f;

		private string currencyUsed;

		/// <summary>
		/// A value above zero caps the ruby quantity that SubmitInputBox falls back to for an
		/// unaffordable entry, replacing gems / price.
		/// </summary>
		private float forceLimit = 0;

		/// <summary>
		/// The currency is lowercased, so "Ruby" and "RUBY" both take the ruby branches; any other
		/// currency hides the icon, shows currencyLabel and skips every coin or ruby balance check.
		/// The price is truncated to an int for all later math, so 12.9 becomes 12.
		/// </summary>
		internal void init(float price, string currency, float forceLimit = 0)
		{
			this.forceLimit = forceLimit;
			currencyUsed = currency.ToLower();

			if (currencyUsed == "ruby")
			{
				currencyImage.spriteName = "ruby-icon";
			}
			else if (currencyUsed == "coin")
			{
				currencyImage.spriteName = "coin-icon";
			}
			else
			{
				NGUITools.SetActive(currencyImage.gameObject, false);
				NGUITools.SetActive(currencyLabel.gameObject, true);
			}
				
			priceLabel.text = "" + price;
			priceVal = (int)price;
			StartCoroutine ("Updater");
		}

		/// <summary>
		/// Steps up one and rolls back if the new total exceeds the balance; rollback needs
		/// itemCount &gt; 1, so a count of 1 stays even when unaffordable. Example: price 100 and
		/// 250 coins, count 2 → 3 costs 300, so it returns to 2 and shows 200.
		/// </summary>
		public void OnClickPlus()
		{
			tweenColor.ResetToBeginning();
			itemCount ++;

			if(currencyUsed == "coin")
			{
				itemCountTextBox.value = itemCount.ToString();
				priceAmount = itemCount * priceVal;

				if(priceAmount > player.coins && itemCount > 1)
				{
					itemCount--;
					priceAmount = itemCount * priceVal;
					itemCountTextBox.value = itemCount.ToString();
					priceLabel.text = "" + priceAmount;
				}
			}

			if(currencyUsed == "ruby")
			{
				itemCountTextBox.value = itemCount.ToString();
				priceAmount = itemCount * priceVal;

				if(priceAmount > player.gems && itemCount > 1)
				{
					itemCount--;
					priceAmount = itemCount * priceVal;
					itemCountTextBox.value = itemCount.ToString();
					priceLabel.text = "" + priceAmount;
				}
			}
		}

		/// <summary>
		/// Auto-repeat while plus is held: each accepted step shortens the wait by 0.2 s, from 0.8
		/// s after the first step toward zero, where it is clamped so later steps come every frame.
		/// An empty text box restarts the count at 1.
		/// </summary>
		private IEnumerator OnPressPlus ()
		{
			float pressedTime = 1.0f;

			while (true) {

				if (pressedTime <= 0f) {
					pressedTime = 0f;
				}

				if (itemCountTextBox.value == string.Empty) {
					itemCount = 1;
					itemCountTextBox.value = "1";
				} else {
					itemCount++;
				}
		
				priceAmount = itemCount * priceVal;
				if (currencyUsed == "coin") {
					
					// The text box still holds the old count here, so IsValidPrice's +1 matches
					// the already incremented itemCount.
					if (IsValidPrice (player.coins)) {
						itemCountTextBox.value = "" + itemCount;
						pressedTime -= 0.2f;

					} else {
						tweenColor.PlayForward ();
						StopCoroutine ("OnPressPlus");
					}
				}

				else if (currencyUsed == "ruby") {
					if (IsValidPrice (player.gems)) {
						itemCountTextBox.value = "" + itemCount;
						pressedTime -= 0.2f;
					} else {
						tweenColor.PlayForward ();
						StopCoroutine ("OnPressPlus");
					}
				}

				yield return new WaitForSeconds (pressedTime);
			}
		}

		public void OnReleasePlus()
		{
			StopCoroutine("OnPressPlus");
		}

		/// <summary>
		/// Steps down one and clamps at 1; landing on 1 also plays the tween, so going from 2 to 1
		/// flashes just as trying to go below 1 does.
		/// </summary>
		public void OnClickMinus()
		{	
			tweenColor.ResetToBeginning();

			itemCount --;
			if(currencyUsed == "coin")
			{
				itemCountTextBox.value = itemCount.ToString(); 

				priceAmount = itemCount * priceVal;
			
				if(itemCount <= 1)
				{
					itemCount = 1;
					itemCountTextBox.value = "1";
					priceAmount = itemCount * priceVal;
					itemCountTextBox.value = itemCount.ToString(); 
					priceLabel.text = "" + priceAmount;
					tweenColor.PlayForward();				
				}
			}

			if(currencyUsed == "ruby")
			{
				itemCountTextBox.value = itemCount.ToString(); 

				priceAmount = itemCount * priceVal;

				if(itemCount <= 1)
				{
					itemCount = 1;
					itemCountTextBox.value = "1";
					priceAmount = itemCount * priceVal;
					itemCountTextBox.value = itemCount.ToString(); 
					priceLabel.text = "" + priceAmount;
					tweenColor.PlayForward();		
				}
			}
		}

		/// <summary>
		/// Auto-repeat for a held minus, with the same shrinking wait as OnPressPlus. A count of 0,
		/// which IsValidPrice sets for invalid text, is restored to 1 before the coroutine stops.
		/// </summary>
		private IEnumerator OnPressMinus ()
		{
			float pressedTime = 1.0f;

			while (true) {

				if (itemCount > 1) {
					itemCount--;
					pressedTime -= 0.2f;
					int itemCountT = Convert.ToInt32 (itemCountTextBox.value);
					priceAmount = itemCount * priceVal;
					priceLabel.text = "" + priceAmount;

				} else {
					if (itemCount == 0) {
						itemCount = 1;
						itemCountTextBox.value = "1";
					}
				
					tweenColor.PlayForward ();
					StopCoroutine ("OnPressMinus");
				}

				itemCountTextBox.value = "" + itemCount;
					
				yield return new WaitForSeconds (pressedTime);
			}
		}

		public void OnReleaseMinus()
		{
			StopCoroutine("OnPressMinus");
		}

		/// <summary>
		/// Recomputes the total from itemCount because IsValidPrice can leave priceAmount at the
		/// price of one more item.
		/// </summary>
		public void OnClickOk()
		{
			priceAmount = itemCount * priceVal;
			Debug.Log("OnClickOk"+ (int)priceAmount);
			Utilities.ChangeLayersRecursively(this.gameObject, "ui");
			clickOkBtn.Dispatch((int)priceAmount, itemCount);
		}

		public void OnClose()
		{
			StopCoroutine("Updater");
			Destroy(this.gameObject);
		}

		/// <summary>
		/// Empty, "0" or non-digit text zeroes the count, disables OK and returns false. Otherwise
		/// OK is enabled and one more item than the text shows must cost strictly less than the
		/// balance: price 50, text "3" and 200 coins give 4 × 50 = 200, not below 200, so false.
		/// </summary>
		private bool IsValidPrice(int playerCurrency)
		{
			if (!IsAllDigits (itemCountTextBox.value)) {
				itemCount = 0;
				itemCountTextBox.value = string.Empty;
				okButton.color = disabledColor;
				okButton.GetComponent<Collider>().enabled = false;
				priceLabel.text = "0";
				return false;
			}
				
			okButton.color = enabledColor;
			okButton.GetComponent<Collider>().enabled = true;

			int itemCntT = Convert.ToInt32(itemCountTextBox.value) + 1;
			priceAmount = itemCntT * priceVal;

			if (playerCurrency > priceAmount) {
				priceLabel.text = "" + priceAmount;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Caps the text at the number of whole items the balance buys, using integer division, but
		/// never below 1: 250 coins at 100 each give "2", and 50 coins give "1".
		/// </summary>
		private void MaxPriceCompute()
		{
			if(currencyUsed == "coin")
			{
				if (priceAmount > player.coins) {
					itemCountTextBox.value = "" + player.coins / priceVal;

					if (player.coins / priceVal <= 0) {
						itemCountTextBox.value = "" + 1;
					}
				}
			}

			if(currencyUsed == "ruby")
			{
				if (priceAmount > player.gems) {
					itemCountTextBox.value = "" + player.gems / priceVal;

					if (player.gems / priceVal <= 0) {
						itemCountTextBox.value = "" + 1;
					}
				}
			}
		}

		/// <summary>
		/// Commits typed input. Invalid text resets the count to 1 without rewriting the box; a
		/// valid but unaffordable count is replaced by the affordable maximum, at least 1, and the
		/// tween flashes.
		/// </summary>
		public void SubmitInputBox()
		{
			Debug.Log(itemCountTextBox.value);
			if(!IsAllDigits(itemCountTextBox.value))
			{
				itemCount = 1;
				priceAmount = itemCount * priceVal;
				priceLabel.text = "" + priceAmount;

				return;
			}

			itemCount = Convert.ToInt32(itemCountTextBox.value);
			okButton.color = enabledColor;
			okButton.GetComponent<Collider>().enabled = true;

			Debug.Log("Submit "+ itemCount + " " +currencyUsed);


			if(itemCount <= 0)
			{
				itemCount = 1;
				itemCountTextBox.value = "1";
				priceAmount = itemCount * priceVal;
				priceLabel.text = "" + priceAmount;
			}
			priceAmount = itemCount * priceVal;
			if (currencyUsed == "coin") {
				if (player.coins >= priceAmount) {
					itemCountTextBox.value = "" + itemCount;
					priceLabel.text = "" + priceAmount;
				}
				else{
					tweenColor.PlayForward ();
					itemCountTextBox.value = "" + player.coins / priceVal;

					itemCount = Convert.ToInt32 (itemCountTextBox.value);

					if (itemCountTextBox.value == "0") {
						itemCountTextBox.value = "1";
						itemCount = 1;
					}
					Debug.Log ("max Value: " + player.coins / priceVal);

					priceAmount = itemCount * priceVal;

					priceLabel.text = "" + priceAmount;
				} 
			} else if (currencyUsed == "ruby") {
				if (player.gems >= priceAmount) {
					itemCountTextBox.value = "" + itemCount;
					priceLabel.text = "" + priceAmount;
				}
				else{

					tweenColor.PlayForward ();


					// For rubies, a positive forceLimit replaces the maximum computed from the
					// balance.
					float maxValue = (forceLimit > 0) ? forceLimit : player.gems / priceVal;



					itemCountTextBox.value = "" + maxValue;

					if (itemCountTextBox.value == "0") {
						itemCountTextBox.value = "1";
						itemCount = 1;
					}
					Debug.Log ("max Value: " + maxValue);

					itemCount = Convert.ToInt32 (itemCountTextBox.value);
					priceAmount = itemCount * priceVal;
					priceLabel.text = "" + priceAmount;
				} 
			}
			
		}

		/// <summary>
		/// Empty text and exactly "0" are invalid, so zero is never submitted; any other string
		/// passes only if every character is a digit, so "00" passes.
		/// </summary>
		bool IsAllDigits(string s)
		{

			if (s == string.Empty) {
				return false;
			}
			else if (s == "0") {
				return false;
			}

			foreach (char c in s) 
			{
				if (!char.IsDigit(c))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Copies the input's value into its label every frame while the object is active; OnClose
		/// stops it before destroying the object.
		/// </summary>
		IEnumerator Updater()
		{
			while(this.gameObject.activeSelf)
			{
				itemCountTextBox.label.text = itemCountTextBox.value;
				yield return 0;
			}
		}

		public void OnPressDoneValue()
		{
			// Invalid text becomes "1" and goes through SubmitInputBox; valid text is left as
			// typed.
			if(!IsAllDigits(itemCountTextBox.value))
			{
				itemCount = 1 ;
				itemCountTextBox.value = "1";
				SubmitInputBox();
			}
		}
	}
}
