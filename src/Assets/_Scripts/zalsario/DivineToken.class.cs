/*
 * Defines an item priced at 0 coins whose use gives the player a new critter created from "Pioux".
 * Buying charges coins or gems through the player, adds the item and returns that player, or null
 * when the charge fails.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class DivineToken : CritterTokenItem {
		public DivineToken(){			
			this.itemName = "divinetoken";
			this.iconName = "unique-token";
			this.price = 0;
			this.title = "Divine Token";
			this.description = "Awakens Pioux. Obtained only from \"The Divine Hunt\" event.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// Max(1, ...) avoids dividing by zero at price 0, and the bound keeps price
					// times amount within int range.
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Gems are charged once and one item is added, whatever amount is.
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
			return Utilities.CreateCritter(0, "Pioux");
		}

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			ICritter critter = Utilities.CreateCritter(0, "Pioux");
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
