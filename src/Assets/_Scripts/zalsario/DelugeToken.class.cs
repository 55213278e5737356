/*
 * Defines a coin-priced token that is bought into the inventory and later used to give the player
 * a critter. BuyItem rejects bad amounts and refused charges with null. Otherwise it returns the
 * player after AddItem records the tokens.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class DelugeToken : CritterTokenItem {

		public DelugeToken(){			
			this.itemName = "delugetoken";
			this.iconName = "unique-token";
			this.price = 1;
			this.title = "Deluge Token";
			// Wording follows Networking.CorporateSettings as read during construction. Settings
			// other than the LANTEVIA pair and TELNOTIX fall to the last branch.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "Found only in the Enigmatic Springs, deluge tokens can awaken one of the water creatures that inhabit this realm.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Found only in the Enigmatic Springs, deluge tokens can awaken one of the water animonsters that inhabit this realm.";
			else
				this.description = "Found only in the Enigmatic Springs, deluge tokens can awaken one of the water critters that inhabit this realm.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			Debug.Log ("Buy Rare EGG");

			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// At price 1 the bound is int.MaxValue, so any positive amount is checked only
					// by ReduceCoins. For example, amount 4 requests 4 coins and adds "4" tokens.
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Only taken if currencyUsed is set to RUBY after construction. It charges one
				// price and adds one token.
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
			// Fixed value 100 with an empty second argument; the player returned by
			// AddCritterToPlayer is passed back to the caller.
			ICritter critter = Utilities.CreateCritter(100, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
