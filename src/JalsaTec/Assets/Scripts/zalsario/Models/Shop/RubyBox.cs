/*
 * Real-money ruby pack. Its description is chosen from Networking.CorporateSettings, and BuyItem
 * grants 2000 gems, the same as quantitySold.
 */
using UnityEngine;
 
namespace zalsario{
	public class RubyBox : CashItem {
		
		public RubyBox() {
			itemName = "rubybox";
			iconName = "200_rubies";
			title = "Box of Rubies";
			// The setting is read once, at construction, so existing items keep their text if the
			// setting changes later. LANTEVIA, LANTEVIA_DEMO and any other unlisted value fall
			// back to the same description.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "Life is like a box of chocolates, you\'ll never know what\'s inside. Not for this box. With this one, you will get lots and lots of Rubies.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "Life is like a box of chocolates, you\'ll never know what\'s inside. Not for this box. With this one, you will get lots and lots of Rubies.";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$9.99";
			cashItemitemId = "200_rubies";
			cashItemIdentifier = "200_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 2000;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby box PACK");
			switch(currencyUsed) {
			// Gems are added only in the CASH case. COIN and RUBY leave the player untouched.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(2000);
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
