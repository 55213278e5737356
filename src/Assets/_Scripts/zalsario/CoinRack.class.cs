/*
 * Sells a bundle of 21000 coins for 50 rubies per unit. The inherited property set is filled in
 * the constructor. BuyItem validates the amount, takes payment in currencyUsed and credits coins
 * only after the payment is accepted. It returns null on any rejection.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class CoinRack : CoinItem {		

		public CoinRack(){
			
			this.itemName = "coinrack";
			this.iconName = "c-rack";
			this.price = 50;
			this.title = "Coin Rack";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "This coin rack can buy you plenty of things like food, medicines, and even Creatures!";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Coins can be used to buy food, medicine, and even Animonsters!";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				this.description = "Coins can be used to buy food, medicine, and even Critters!";
			else
				this.description = "This coin rack can buy you plenty of things like food, medicines, and even Critters!";
			
			this.currencyUsed = ITEM_CURRENCY.RUBY;
			this.currencySold = ITEM_CURRENCY.COIN;
			this.quantitySold = 21000;
		}		

		public override IPlayer BuyItem (IPlayer player, int amount)
		{ Debug.Log ("Buy COIN RACK");
			// Bounding by max(quantitySold, price) keeps both multiplications in int range.
			// int.MaxValue / 21000 = 102261, so amounts from 1 to 102261 are accepted.
			if ( amount <= 0 || amount > int.MaxValue / Mathf.Max(1, Mathf.Max(this.quantitySold, Mathf.RoundToInt(this.price))) )
				return null;

			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase coins using cash
				break;
			case ITEM_CURRENCY.COIN:
				// This coin branch is taken only if currencyUsed is changed from the RUBY set in
				// the constructor.
				if ( player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
				{					
					player.IncreaseCoins (this.quantitySold * amount);
					return player;
				}
				else {
					return null;
				}
			case ITEM_CURRENCY.RUBY:
				// Example: amount 3 asks ReduceGems for 150 and, on success, IncreaseCoins for
				// 63000. The player is returned only in that case.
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
