/*
 * Sells a bundle of 50000 coins for 100 rubies per unit. BuyItem rejects amounts that would
 * overflow either total, charges the player in currencyUsed and adds quantitySold × amount coins
 * only after the charge succeeds.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class CoinVault : CoinItem {		

		public CoinVault(){
			
			this.itemName = "coinvault";
			this.iconName = "c-vault";
			this.price = 100;
			this.title = "Coin Vault";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "This vault is filled with coins that you can spend anyway you want!";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Coins can be used to buy food, medicine, and even Animonsters!";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				this.description = "Coins can be used to buy food, medicine, and even Critters!";
			else
				this.description = "This vault is filled with coins that you can spend anyway you want!";
			
			this.currencyUsed = ITEM_CURRENCY.RUBY;
			this.currencySold = ITEM_CURRENCY.COIN;
			this.quantitySold = 50000;
		}		

		public override IPlayer BuyItem (IPlayer player, int amount)
		{ Debug.Log ("Buy COIN VAULT");
			// int.MaxValue / max(50000, 100) = 42949 is the upper bound on amount. Anything above
			// it, or at or below 0, returns null.
			if ( amount <= 0 || amount > int.MaxValue / Mathf.Max(1, Mathf.Max(this.quantitySold, Mathf.RoundToInt(this.price))) )
				return null;

			switch (this.currencyUsed) {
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
				// Example: amount 1 asks ReduceGems for 100 and then adds 50000 coins. A false
				// result returns null and nothing is credited.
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
