/*
 * Real-money ruby pack. Its description depends on Networking.CorporateSettings, and BuyItem
 * grants 400 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
public class RubyBag : CashItem {

        public RubyBag() {
			itemName = "rubybag";
			iconName = "40_rubies";
			title = "Bag of Rubies";
			// The setting is read once, in the constructor, so a later change to CorporateSettings
			// does not update an existing item's text. LANTEVIA, LANTEVIA_DEMO and any unlisted
			// setting share the same description.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "A pouch is okay, but a bag filled with Rubies? Better!!!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "A pouch is okay, but a bag filled with Rubies? Better!!!";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$1.99";
			cashItemitemId = "40_rubies";
			cashItemIdentifier = "40_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 400;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby bag PACK");
			switch(currencyUsed) {
			// Only the CASH branch grants gems. COIN and RUBY return the player unchanged.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(400);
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
