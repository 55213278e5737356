/*
 * Real-money ruby pack. Its description is picked from Networking.CorporateSettings, and BuyItem
 * grants 1000 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
	public class RubyPot : CashItem{
		
		public RubyPot() {
			itemName = "rubypot";
			iconName = "100_rubies";
			title = "Pot of Rubies";
			// The setting is evaluated once, in the constructor, so existing items do not follow
			// later changes. LANTEVIA, LANTEVIA_DEMO and any unlisted setting share the same text.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "As delicate as the Rubies inside this pot; I would gladly buy one, empty it, and then sell the pot!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "As delicate as the Rubies inside this pot; I would gladly buy one, empty it, and then sell the pot!";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$4.99";
			cashItemitemId = "100_rubies";
			cashItemIdentifier = "100_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 1000;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby Pot PACK");
			switch(currencyUsed) {
			// Only the CASH case grants gems. COIN and RUBY leave the player as it was.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(1000);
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
