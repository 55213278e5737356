/*
 * Defines a ruby-priced token at 48 per unit that is bought into the inventory and used later to
 * add a critter. Unlike most tokens, both currency branches apply the same amount bound and
 * multiply the price by amount before charging.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class ExoticToken : CritterTokenItem {

		public ExoticToken(){			
			this.itemName = "exotictoken";
			this.iconName = "unique-token";
			this.price = 48;
			this.title = "Exotic Token";
			// Conditions are checked in order, and the first true one sets the description.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Gives a random 4 to 5 star Animonster.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				this.description = "Gives a random 4 to 5 star Critter.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "May awaken 3 stars to amazingly cool 5 star creatures. Those rare ones never fail to amaze people.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "May awaken 3 stars to amazingly cool 5 star animonsters. Those rare ones never fail to amaze people.";
			else
				this.description = "May awaken 3 stars to amazingly cool 5 star critters. Those rare ones never fail to amaze people.";
			this.currencyUsed = ITEM_CURRENCY.RUBY;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			Debug.Log ("Buy CRITTER EGG");

			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// The bound is int.MaxValue / 48 = 44739242. Example: amount 2 asks ReduceGems for
				// 96, and on success AddItem records "2". A zero or negative amount returns null
				// before any rubies are touched.
				if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceGems( Mathf.RoundToInt(this.price) * amount ) == true )
				{					
					player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
				}
				else {
					return null;
				}
				break;
			}
			return player;					
		}

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			// Fixed value 2 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(2, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
