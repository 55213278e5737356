/*
 * Defines a token bought with coins at 1000 each and later turned into a critter. BuyItem guards
 * the amount, deducts the total and records the tokens on the player, returning null if the
 * deduction is refused. CritterBought and UseItemOnPlayer both build a critter from the same fixed
 * arguments, but only UseItemOnPlayer attaches it to the player.
 */
using UnityEngine;
using zalsario;

namespace zalsario{
	public class CommonToken : CritterTokenItem {		

		public CommonToken(){
			
			this.itemName = "commontoken";
			this.iconName = "special-token";
			this.price = 1000;
			this.title = "Common Token";
			// The settings are tested in order and the first matching branch supplies the
			// description.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "Gives a random 1 to 3 star Animonster.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				this.description = "Gives a random 1 to 3 star Critter.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				this.description = "These contain creatures ranging from 1 to 3 stars. They may be common, but they are still reliable.";
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				this.description = "These contain animonsters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
			else
				this.description = "These contain critters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
			this.currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{		
			Debug.Log ("Buy Common EGG");

			switch (this.currencyUsed) {
			case ITEM_CURRENCY.CASH:
				// Cannot purchase egg items using cash
				break;
			case ITEM_CURRENCY.COIN:
					// The limit is int.MaxValue / 1000 = 2147483 tokens. Example: amount 3 asks
					// ReduceCoins for 3000, and on success AddItem receives "3" as the count.
					if ( amount > 0 && amount <= int.MaxValue / Mathf.Max(1, Mathf.RoundToInt(this.price)) && player.ReduceCoins( Mathf.RoundToInt(this.price) * amount ) == true )
					{					
						player.AddItem(this.itemType, this.id.ToString(), amount.ToString() );
					}
					else {
						return null;
					}
				break;
			case ITEM_CURRENCY.RUBY:
				// Reached only if currencyUsed is reassigned from COIN. It charges one rounded
				// price and adds a single token.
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
		
		/// <summary>
		/// Returns a new critter without touching any player, using the same arguments as
		/// UseItemOnPlayer below.
		/// </summary>
		public override ICritter CritterBought(){
			return Utilities.CreateCritter(0, string.Empty);
		}

		public override IPlayer UseItemOnPlayer( IPlayer player ){					
			// Fixed value 0 with an empty second argument.
			ICritter critter = Utilities.CreateCritter(0, string.Empty);
			player = Utilities.AddCritterToPlayer(player, critter);						
			return player;
		}
	}
}
