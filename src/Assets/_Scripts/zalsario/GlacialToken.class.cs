/*
 * Defines a coin-priced token with the usual token flow. BuyItem charges coins and adds the tokens
 * to the inventory, or returns null. UseItemOnPlayer creates a critter from a fixed value and
 * attaches it to the player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class GlacialToken : CritterTokenItem {

		public GlacialToken(){			
			this.itemName = "glacialtoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Glacial Token";
			// Text is chosen during construction: the LANTEVIA pair, TELNOTIX, or a default for
			// anything else.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "Glacial tokens awaken wind or water creatures. These can be found throughout Cape Fjord.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Glacial tokens awaken wind or water animonsters. These can be found throughout Cape Fjord.";
			else
				this.description = "Glacial tokens awaken wind or water critters. These can be found throughout Cape Fjord.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// Price 1 gives a bound of int.MaxValue. Example: amount 10 asks ReduceCoins
					// for 10 and then adds "10".
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Only used if currencyUsed is changed to RUBY, in which case a single token costs
				// one rounded price.
				if ( player.ReduceGems( Mathf.RoundToInt(this.price) ) == true )
				{					
					player.AddItem(this.itemType, this.id.ToString(), 1.ToString() );
				}
				else {
					return null;
				}
				break;
			}
			return player;					
		}

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			// Fixed value 105 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(105, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
