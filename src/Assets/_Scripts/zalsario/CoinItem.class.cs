/*
 * Base class for items that trade a currency for coins. It holds the shared item properties and
 * maps the currency in use to an icon name. It also supplies default purchase and use behaviour
 * that the coin bundle subclasses override. The constructor stamps each instance with the itemType
 * "coinitem" before any subclass constructor runs.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class CoinItem : IItems, ICoinItem {

		public CoinItem(){
			this.itemType = "coinitem";
		}

		// Properties		
		public string itemType
		{
			set; get;
		}		

		public int id
		{
			set; get;
		}

		public string itemName
		{
			set; get;
		}
		
		public float price
		{
			set; get;
		}

		public string title
		{
			set; get;
		}
		
		public string description
		{
			set; get;
		}
		
		public string iconName
		{
			set; get;
		}

		public string itemInfo
		{
			set; get;
		}		

		public ITEM_CURRENCY currencyUsed
		{
			set; get;
		}

		public ITEM_CURRENCY currencySold
		{
			set; get;
		}
		
		public int quantitySold
		{
			set; get;
		}		  

		// Methods
		public string GetCurrencyIcon()
		{
			// Only COIN and RUBY have icons. CASH or any other value yields an empty string.
			switch(this.currencyUsed)
			{
			case ITEM_CURRENCY.COIN:
				return "coin-icon";
			case ITEM_CURRENCY.RUBY:
				return "ruby-icon";
			default:
				return string.Empty;
			}
		}

		public virtual IPlayer BuyItem (IPlayer player, int amount)
		{
			Debug.Log ("Buy COINS");

			// This default charges the rounded price once in the chosen currency, ignoring amount,
			// and credits no coins. It returns null when the player refuses the charge.
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase coins using cash
				break;
			case ITEM_CURRENCY.COIN:
					if ( player.ReduceCoins( Mathf.RoundToInt(this.price) ) == true )
					{					
						return player;
					}
					else {
						return null;
					}
			case ITEM_CURRENCY.RUBY:
				if ( player.ReduceGems( Mathf.RoundToInt(this.price) ) == true )
				{					
					return player;
				}
				else {
					return null;
				}
			}
				// Reached only for CASH or an unlisted currency, which leave the player unchanged.
				return player;					
		}

		/// <summary>
		/// Coin items have no use effect, so both use methods only log and return the same player.
		/// </summary>
		public virtual IPlayer UseItemOnPlayer( IPlayer player ){
			Debug.Log("UseItemOnPlayer() not used for coin items, doing nothing...");
			return player;
		}

		public virtual IPlayer UseItemOnCritter( IPlayer player ){
			Debug.Log("UseItemOnCritter() not used for coin items, doing nothing...");
			return player;
		}							
	}
}
