/*
 * Defines a coin-priced token following the shared pattern. On purchase the coins are deducted
 * before AddItem stores the tokens. On use a critter is built from a fixed value and attached to
 * the player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class MudToken : CritterTokenItem {

		public MudToken(){			
			this.itemName = "mudtoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Mud Token";
			// Both LANTEVIA settings share the first wording, TELNOTIX gets the second, and all
			// others get the last.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "The mud token, obtained only in Lake Rivienne, awaken creatures of water or earth element.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "The mud token, obtained only in Lake Rivienne, awaken animonsters of water or earth element.";
			else
				this.description = "The mud token, obtained only in Lake Rivienne, awaken critters of water or earth element.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// With price 1 any positive amount passes the bound. Example: amount 6 asks
					// ReduceCoins for 6 and adds "6".
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Reached only if currencyUsed changes from COIN. It charges one rounded price and
				// adds a single token.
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
			// Fixed value 104 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(104, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
