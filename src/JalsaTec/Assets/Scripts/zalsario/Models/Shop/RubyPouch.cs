/*
 * Real-money ruby pack. Its description depends on Networking.CorporateSettings, and BuyItem
 * grants 200 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
	public class RubyPouch : CashItem {
		
		public RubyPouch() 
		{
			itemName = "rubypouch";
			iconName = "20_rubies";
			title = "Pouch of Rubies";
			// The setting is read once, at construction, so the description does not change
			// afterwards. LANTEVIA, LANTEVIA_DEMO and any unlisted value fall through to the same
			// text.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "A pouch filled with a few Rubies. Who wouldn't want to pick up something like that?";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "A pouch filled with a few Rubies. Who wouldn't want to pick up something like that?";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$0.99";
			cashItemitemId = "20_rubies";
			cashItemIdentifier = "20_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 200;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby Pouch PACK");
			switch(currencyUsed) {
			// Only CASH grants gems. COIN and RUBY return the player unchanged.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(200);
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
