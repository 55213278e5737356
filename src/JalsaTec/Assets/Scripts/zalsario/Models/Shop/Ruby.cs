/*
 * One-ruby reward item. Its constructor sets currencyUsed to CASH, so BuyItem adds one gem. If
 * currencyUsed is COIN or RUBY, BuyItem returns the player unchanged.
 */
using UnityEngine;

namespace zalsario{
	public class Ruby : CashItem {
		
		public Ruby() {
			itemName = "ruby";
			iconName = "ico_ruby";
			title = "Ruby";
			description = "1 Ruby Reward";
			currencyUsed = ITEM_CURRENCY.CASH;
			
			//Our cash item info
			cashItemPrice = string.Empty;
			cashItemitemId = "1_rubies";
			cashItemIdentifier = "1_rubies";
			currencySold = ITEM_CURRENCY.RUBY;
			quantitySold = 1;
		}
		
		public override IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy Ruby bag PACK");
			switch(currencyUsed) {
			case ITEM_CURRENCY.CASH:
				player.IncreaseGems(1);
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
