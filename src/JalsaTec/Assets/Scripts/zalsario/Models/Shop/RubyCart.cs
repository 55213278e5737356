/*
 * Real-money ruby pack. Its description follows Networking.CorporateSettings, and BuyItem grants
 * 20000 gems, the same as quantitySold.
 */
using UnityEngine;

namespace zalsario{
	public class RubyCart : CashItem {
		
		public RubyCart() {
			itemName = "rubycart";
			iconName = "2000_rubies";
			title = "Cart of Rubies";
			// CorporateSettings is read only during construction, so the description is fixed for
			// the object's lifetime. LANTEVIA, LANTEVIA_DEMO and any unlisted setting get the same
			// text.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "People believed this to be the secret stash of one trainer who was really favored by the God of Greed, Nanuk.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Rubies can be used to buy special goodies and even rare Animonsters!";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Rubies can be used to buy special goodies and even rare Critters!";
			} else {
				description = "People believed this to be the secret stash of one trainer who was really favored by the God of Greed, Nanuk.";
			}
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = "$99.99";
			cashItemitemId = "2000_rubies";
			cashItemIdentifier = "2000_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 20000;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby sack PACK");
			switch(currencyUsed) {
			// Only CASH adds gems. The COIN and RUBY cases return the player as it was.
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(20000);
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
