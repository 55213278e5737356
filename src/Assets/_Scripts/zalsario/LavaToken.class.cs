/*
 * Defines a coin-priced token that is added to the inventory on purchase and later turned into a
 * critter for the player. A failed amount check or a refused coin deduction makes BuyItem return
 * null.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class LavaToken : CritterTokenItem {

		public LavaToken(){			
			this.itemName = "lavatoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Lava Token";
			// The description is fixed per instance by Networking.CorporateSettings at
			// construction.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "Rumored to be made out of intense heat, lava tokens awaken fire creatures from the realm of Mt. Mordun.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Rumored to be made out of intense heat, lava tokens awaken fire animonsters from the realm of Mt. Mordun.";
			else
				this.description = "Rumored to be made out of intense heat, lava tokens awaken fire critters from the realm of Mt. Mordun.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// Example: amount 1 at price 1 requests 1 coin and records "1" token. The
					// bound int.MaxValue / 1 lets any positive amount through to ReduceCoins.
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Runs only if currencyUsed is reassigned to RUBY; one price buys one token.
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
			// Fixed value 103 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(103, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
