/*
 * Energy item sold for rubies that refills the player's action points. Its price and description
 * are chosen from the settings value read when the object is constructed.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;



namespace zalsario {
	public class FullEnergyRestore : EnergyItem {


		public FullEnergyRestore() {
			base.itemName = "Energy Refill";
			base.iconName = "energy-icon";
			base.title = "Energy Refill";

            // The first two settings checked get a price of 20; every other setting gets 9 and a
            // description picked below.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
                base.description = "Completely refills the player's Energy.";
                base.price = 20;
            } else {
                base.price = 9;

                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
                    base.description = "This item will surely re-energize your creatures for more fun and adventures.";
                } else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                    base.description = "This item will surely re-energize your animonsters for more fun and adventures.";
                } else {
                    base.description = "This item will surely re-energize your critters for more fun and adventures.";
                }
            }

            currencyUsed = ITEM_CURRENCY.RUBY;
		}

		/// <summary>
		/// Same purchase flow as EnergyMaxUp. The price is charged once regardless of amount, then
		/// amount copies are added. Returns null if the reduce call returns false. For cash, the
		/// player is returned unchanged and nothing is added.
		/// </summary>
		public override IPlayer BuyItem(IPlayer player, int amount) {
			
			Debug.Log("Buy FULL ENERGY RESTORE");
			switch (this.currencyUsed) {
				case ITEM_CURRENCY.CASH:
					
				break;
				case ITEM_CURRENCY.COIN:
					if(player.ReduceCoins(Mathf.RoundToInt(base.price))){
						player.AddItem (base.itemType, id.ToString (), amount.ToString ());
						return player;
					}
					return null;
				case ITEM_CURRENCY.RUBY:
					if(player.ReduceGems(Mathf.RoundToInt(base.price))){
						player.AddItem (base.itemType, id.ToString (), amount.ToString ());
						return player;
					}
					return null;
			}
			return player;
		}

		public override IPlayer UseItemOnPlayer(IPlayer player) {
			// Removes one copy first, looking the id up again by name through EnergyItemLookup.
			player.RemoveItem(base.itemType, EnergyItemLookup.GetEnergyItemIdByName(itemName).ToString(), (1).ToString());
			// Asks for Player.MAX_AP plus the player's current maxAPBonus, so the amount covers a
			// raised cap as well as the base one.
			int apGiven = player.IncreaseActionPoints (Player.MAX_AP + player.maxAPBonus);
			return player;
		}
	}
}
