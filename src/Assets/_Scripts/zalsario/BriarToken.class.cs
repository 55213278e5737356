/*
 * Defines a coin-priced token that can be bought in any positive quantity and later used to add a
 * critter to the player. A purchase deducts coins first and only then adds the tokens to the
 * inventory. A refused deduction makes BuyItem return null instead of the player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class BriarToken : CritterTokenItem {

		public BriarToken(){
			
			this.itemName = "briartoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Briar Token";	
			// Text depends on Networking.CorporateSettings at construction time. Both LANTEVIA
			// variants share one wording, and any other setting gets the last one.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "Briar tokens, found only in Mushroom Forest, awaken wind creatures who populate the realm.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Briar tokens, found only in Mushroom Forest, awaken wind animonsters who populate the realm.";
			else
				this.description = "Briar tokens, found only in Mushroom Forest, awaken wind critters who populate the realm.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// Example: amount 5 at price 1 passes the int.MaxValue bound and asks
					// ReduceCoins for 5. On success, AddItem receives the item type, the id as
					// text and "5".
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// With the COIN currency set in the constructor, this branch is reached only if
				// currencyUsed is reassigned. It charges one rounded price and adds a single
				// token.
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
			// Fixed value 102 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(102, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
