/*
 * Defines a gem-priced item. Once bought, it is stored in the player's inventory under its type
 * and id. When used, it removes one copy and raises the player's pvp points by Player.MAX_PP.
 */
using UnityEngine;

namespace zalsario
{
    public class PvpFullEnergyRestore : EnergyItem
    {
        public PvpFullEnergyRestore() : base()
        {
            itemName = "Bravery Refill";
            iconName = "pvp_energy_icon";
            price = 9f;
            title = "Bravery Refill";
            description = "This item will surely re-energize your bravery for more fun and adventures.";
            currencyUsed = ITEM_CURRENCY.RUBY;
        }

        public override IPlayer BuyItem (IPlayer player, int amount)
        {
            Debug.Log ("Buy PVP FULL ENERGY RESTORE");

            // CASH and any currency not listed return the player with nothing charged or added.
            switch (currencyUsed) {
            case ITEM_CURRENCY.CASH:
                break;
            case ITEM_CURRENCY.COIN:
                if (player.ReduceCoins (Mathf.RoundToInt (price) * amount)) {
                    player.AddItem(itemType, id.ToString(), amount.ToString());
                    
                    return player;
                }
                return null;
            case ITEM_CURRENCY.RUBY:
                // Charges the rounded price times amount: price 9 and amount 3 deducts 27 gems.
                // The item is added only if the deduction succeeds, and null tells the caller it
                // failed.
                if (player.ReduceGems (Mathf.RoundToInt (price) * amount)) {
                    player.AddItem(itemType, id.ToString(), amount.ToString());
                    
                    return player;
                }
                return null;
            default:
                break;
            }

            return player;
        }

        public override IPlayer UseItemOnPlayer( IPlayer player)
        {
            player.RemoveItem(itemType, id.ToString(), 1.ToString());
            player.IncreasePvpPoints(Player.MAX_PP);
            return player;
        }
    }
}
