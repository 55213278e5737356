/*
 * Base type for stable slot items. It stores the shop display fields, sets itemType to
 * "stableslot" with a default title, and maps the currency to an icon name. Its default purchase
 * only deducts the rounded price, and both use methods log and return the player untouched.
 */
using UnityEngine;

namespace zalsario
{
    public class StableSlotItem : IStableSlotItem, IItems
    {
        public StableSlotItem()
        {
            itemType = "stableslot";
            title="critter slot";
        }
        public string itemType{ get; set;}
        
        public int id{ get; set; }
        public string itemName{ get; set; }
        public float price{ get; set; }
        public string title{ get; set; }
        public string description{ get; set; }
        public string iconName{ get; set; }
        public string itemInfo{ get; set; }
        public ITEM_CURRENCY currencyUsed{ get; set; }

        public string GetCurrencyIcon ()
        {
            switch (currencyUsed) {
            case ITEM_CURRENCY.COIN:
                return "coin-icon";
            case ITEM_CURRENCY.RUBY:
                return "ruby-icon";
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Virtual; this base version returns the stored price whatever player is passed.
        /// </summary>
        public virtual float GetPrice (IPlayer player)
        {
            return price;
        }

        public virtual IPlayer BuyItem (IPlayer player, int amount)
        {
            Debug.Log ("BuyStable Slot");

            // COIN uses ReduceCoins and RUBY uses ReduceGems, and a failed deduction returns null.
            // CASH or any other currency returns the player with nothing charged.
            switch (currencyUsed) {
            case ITEM_CURRENCY.CASH:
                break;
            case ITEM_CURRENCY.COIN:
                // Charges a single rounded price: 4.5 rounds to 4 under Mathf's
                // round-half-to-even. No stable space is added here.
                if (player.ReduceCoins (Mathf.RoundToInt (price))) {
                    return player;
                }
                return null;
            case ITEM_CURRENCY.RUBY:
                if (player.ReduceGems (Mathf.RoundToInt (price))) {
                    return player;
                }
                return null;
            default:
                break;
            }

            return player;
        }

        public virtual IPlayer UseItemOnPlayer(IPlayer player)
        {
            Debug.Log("UseItemOnPlayer() not used for stable slot items, doing nothing...");
            return player;
        }

        public virtual IPlayer UseItemOnCritter(IPlayer player)
        {
            Debug.Log ("UseItemOnCritter() not used for stable slot items, doing nothing...");
            return player;
        }
    }
}
