/*
 * Real-money ruby pack. Its description comes from Networking.CorporateSettings, and BuyItem
 * grants 10000 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
	public class RubyChest : CashItem {
        
		public RubyChest() {
			itemName = "rubychest";
			iconName = "1000_rubies";
			title = "Chest of Rubies";
			// The setting is checked once, at construction, so a later change does not reach
			// existing items. LANTEVIA, LANTEVIA_DEMO and any unlisted value share the same
			// description.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "A big chest of Rubies! Big, chest, and Rubies in the same sentence, what\'s not to like?";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "A big chest of Rubies! Big, chest, and Rubies in the same sentence, what\'s not to like?";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$49.99";
			cashItemitemId = "1000_rubies";
			cashItemIdentifier = "1000_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 10000;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby chest PACK");
			switch(currencyUsed) {
			// Only the CASH branch grants gems. COIN and RUBY return the player unchanged.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(10000);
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
