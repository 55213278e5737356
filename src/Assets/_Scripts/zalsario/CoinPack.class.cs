/*
 * Sells a bundle of 3500 coins for 10 rubies per unit. BuyItem first bounds the amount so that
 * both totals fit in an int. It then deducts the price in currencyUsed, and only after that
 * succeeds does it credit quantitySold × amount coins.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class CoinPack : CoinItem {		

		public CoinPack(){
			
			this.itemName = "coinpack";
			this.iconName = "c-pack";
			this.price = 10;
			this.title = "Coin Pack";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "This pack has enough coins that will allow you to buy items when you need them.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Coins can be used to buy food, medicine, and even Animonsters!";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				this.description = "Coins can be used to buy food, medicine, and even Critters!";
			else
				this.description = "This pack has enough coins that will allow you to buy items when you need them.";
			
			this.currencyUsed = ITEM_CURRENCY.RUBY;
			this.currencySold = ITEM_CURRENCY.COIN;
			this.quantitySold = 3500;
		}		

		public override IPlayer BuyItem (IPlayer player, int amount)
		{ Debug.Log ("Buy COIN PACK");
			// The divisor is the larger of quantitySold and the rounded price, so both products
			// below stay within int. Here int.MaxValue / 3500 = 613566 is the largest accepted
			// amount, and 0 or a negative amount returns null.
			if ( amount <= 0 || amount > int.MaxValue / Mathf.Max(1, Mathf.Max(this.quantitySold, Mathf.RoundToInt(this.price))) )
				return null;
			
			switch (this.currencyUsed) {
			// CASH changes nothing and falls through to return the player as it was.
			case ITEM_CURRENCY.CASH:
				// Cannot purchase coins using cash
				break;
			case ITEM_CURRENCY.COIN:
				if ( player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
				{					
					player.IncreaseCoins (this.quantitySold * amount);
					return player;
				}
				else {
					return null;
				}
			case ITEM_CURRENCY.RUBY:
				// Example: amount 2 asks ReduceGems for 20. If that succeeds, IncreaseCoins
				// receives 7000; otherwise null is returned and no coins are added.
				if ( player.ReduceGems( Mathf.RoundToInt(this.price) * amount ) == true )
				{					
					player.IncreaseCoins (this.quantitySold * amount);
					return player;
				}
				else {
					return null;
				}
			}
			return player;					
		}							
	}
}
