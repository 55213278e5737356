/*
 * Real-money ruby pack. Its description is chosen by Networking.CorporateSettings, and BuyItem
 * grants 4000 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
	public class RubySack : CashItem {
		
		public RubySack() 
		{
			itemName = "rubysack";
			iconName = "400_rubies";
			title = "Sack of Rubies";
			// CorporateSettings is read once, in the constructor, so a later change does not alter
			// an existing item's description. LANTEVIA, LANTEVIA_DEMO and any unlisted setting use
			// the same text.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "There is a rumored sack that was said to be magical. It magically filled itself with the item that was first placed inside it. This could be it.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "There is a rumored sack that was said to be magical. It magically filled itself with the item that was first placed inside it. This could be it.";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$19.99";
			cashItemitemId = "400_rubies";
			cashItemIdentifier = "400_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 4000;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby sack PACK");
			switch(currencyUsed) {
			// Gems are granted only in the CASH case. COIN and RUBY return the player untouched.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(4000);
				break;
				
			case ITEM_CURRENCY.COIN:
				break;
			case ITEM_CURRENCY.RUBY:
				break;
			}
			return player;
		}
		
	}
}
