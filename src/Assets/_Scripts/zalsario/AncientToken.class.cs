/*
 * Defines a coin-priced token that a player buys into their inventory and later spends to gain a
 * critter. BuyItem validates the amount, charges the rounded price through the player and records
 * the tokens with AddItem. It returns null whenever the charge is refused. UseItemOnPlayer creates
 * a critter from a fixed value and attaches it to the player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class AncientToken : CritterTokenItem {

		public AncientToken(){
			
			this.itemName = "ancienttoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Ancient Token";
			// The description is chosen once, at construction, from Networking.CorporateSettings,
			// so an instance keeps the wording of the setting in force when it was built.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "Only found in the Empyrean Halls, ancient tokens may awaken fire or holy creatures that wander this realm.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Only found in the Empyrean Halls, ancient tokens may awaken fire or holy animonsters that wander this realm.";
			else
				this.description = "Only found in the Empyrean Halls, ancient tokens may awaken fire or holy critters that wander this realm.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// With price 1 the limit is int.MaxValue / 1, so every positive amount passes
					// and ReduceCoins is asked for exactly amount coins. The conditions run left
					// to right, so a zero or negative amount returns null before any coins are
					// touched.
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

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			// Uses the fixed value 107 with an empty second argument, and returns whichever player
			// AddCritterToPlayer hands back.
			ICritter critter = Utilities.CreateCritter(107, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
