/*
 * Base shop item priced in an in-game or real currency. BuyItem charges the player according to
 * currencyUsed and returns the player, or null when a coin or ruby charge fails. The ruby-pack
 * subclasses override BuyItem to grant gems. The cashItem fields describe a real-money product
 * that sells quantitySold units of currencySold.
 */
using UnityEngine;

namespace zalsario{
	public class CashItem : ICashItem, IItems {
		
		public CashItem() {
			itemType = "cashitem";
		}
		
		public string itemType {get;set;}
		public int id { get; set; }
		public string itemName { get; set; }
		public float price { get; set; }
		public string title { get; set; }
		public string description { get; set; }
		public string iconName { get; set; }
		public string itemInfo { get; set; }
		public ITEM_CURRENCY  currencyUsed { get; set; }
		
		public string cashItemPrice { get; set; }
		public string cashItemQuantity { get; set; }
		public string cashItemIconName { get; set; }
		public string cashItemitemId { get; set; }
		public string cashItemIdentifier { get; set; }
		public ITEM_CURRENCY currencySold { get; set; }
		public int quantitySold { get; set; }

		
		/// <summary>
		/// Only COIN and RUBY have icon names. Any other currency, including CASH, yields an empty
		/// string.
		/// </summary>
		public string GetCurrencyIcon() {
			switch (currencyUsed){
			case ITEM_CURRENCY.COIN:
				return "coin-icon";	
			case ITEM_CURRENCY.RUBY:
				return "ruby-icon";	
			default:
				return string.Empty;
			}
		}
		
		public virtual IPlayer BuyItem(IPlayer player, int amount) {
			Debug.Log("Buy COINS");
			switch(currencyUsed) {
				
			// CASH charges nothing here and falls through to return the player unchanged.
			case ITEM_CURRENCY.CASH:
				// If cash, do nothing
				break;
				
			case ITEM_CURRENCY.COIN:
				// price is rounded to whole units, so 9.6 charges 10 coins. If ReduceCoins returns
				// false, the method returns null, and callers must handle that.
				if (player.ReduceCoins(Mathf.RoundToInt(this.price))) {
					return player;
				} else {
					return null;
				}
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems(Mathf.RoundToInt(this.price))) {
					return player;
				} else {
					return null;
				}
			}
			return player;
		}

		public virtual IPlayer UseItemOnPlayer(IPlayer player){
			Debug.Log("UseItemOnPlayer() not used for cash/ruby items, doing nothing...");
			return player;
		}

		public virtual IPlayer UseItemOnCritter(IPlayer player){
			Debug.Log("UseItemOnCritter() not used for cash/ruby items, doing nothing...");
			return player;
		}
	}
}
