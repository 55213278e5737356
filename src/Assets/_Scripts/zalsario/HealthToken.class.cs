/*
 * Defines a free token with a fixed description. CritterBought and UseItemOnPlayer both create the
 * critter from the same arguments, but only UseItemOnPlayer attaches it to a player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class HealthToken : CritterTokenItem {
		public HealthToken(){			
			this.itemName = "healthtoken";
			this.iconName = "unique-token";
			this.price = 0;
			this.title = "Health Token";
			this.description = "Awakens Jiroh. Obtained only from \"Help Jiroh Be Tobacco Free\" event.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// Price 0 makes the divisor Mathf.Max(1, 0) = 1, so every positive amount
					// passes and ReduceCoins is asked for 0.
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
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
		
		public override ICritter CritterBought(){
			// Passes the string "Jiroh" as the second argument, where most tokens pass an empty
			// string. UseItemOnPlayer below does the same.
			return Utilities.CreateCritter(0, "Jiroh");
		}

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			ICritter critter = Utilities.CreateCritter(0, "Jiroh");
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
