/*
 * Energy item sold for 100 rubies that the player later uses to raise their max Energy for a time.
 * The size and length of the boost come from Player's default constants.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


namespace zalsario {
	public class EnergyMaxUp : EnergyItem {


		public EnergyMaxUp() {
			base.itemName = "Energy Max Up";
			base.iconName = "energy-icon";
			base.price = 100;
			base.title = "Energy Max Up";

			 // All three settings branches assign the same description text.
			 if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
                 base.description = "This item increases your max Energy for a limited time.";
             } else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                 base.description = "This item increases your max Energy for a limited time.";
             } else {
                 base.description = "This item increases your max Energy for a limited time.";
             }

            currencyUsed = ITEM_CURRENCY.RUBY;
		}

        /// <summary>
        /// Charges the price once whatever the amount, then adds amount copies under this item's
        /// id. Returns null when the reduce call returns false. For cash, the player is returned
        /// unchanged, with nothing charged or added.
        /// </summary>
        public override IPlayer BuyItem(IPlayer player, int amount) {
			
			Debug.Log("Buy ENERGY MAX UP");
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
			Debug.Log("increasing max ap now...");
			// Removes one copy before the boost, looking the id up again by itemName through
			// EnergyItemLookup instead of reading id.
			player.RemoveItem(base.itemType, EnergyItemLookup.GetEnergyItemIdByName(itemName).ToString(), (1).ToString());
			player.IncreaseMaxAP (Player.DEFAULT_MAX_AP_INCREASE, Player.DEFAULT_MAX_AP_INCREASE_TIME_SECS);
			return player;
		}

		
	}
}
