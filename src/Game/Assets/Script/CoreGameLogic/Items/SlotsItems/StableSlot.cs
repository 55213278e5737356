/*
 * Defines the purchasable stable slot. Its constructor picks title, price and description from
 * Networking.CorporateSettings. Buying it charges the rounded price per slot and grows the
 * player's stableSize by the number bought.
 */
using UnityEngine;

namespace zalsario
{
    public class StableSlot : StableSlotItem
    {
        public StableSlot() : base ()
        {
            itemName = "stableslot";
            iconName = "tkn-slot";
                  
            // This replaces the default title set by the base constructor; only one setting uses
            // the alternative wording.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                title = "animonster slot";
            }
            else
            {
                title = "critter slot";   
            }
            
            // Two settings price a slot at 50 and all others at 4; the currency is gems in every
            // case.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                price = 50f;
                description = "This will allow you to accommodate and train additional creatures. The more the merrier, agree?";
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                price = 4.0f;
                description = "This will allow you to accommodate and train additional animonsters. The more the merrier, agree?";
            }
            else
            {
                price = 4.0f;
                description = "This will allow you to accommodate and train additional critters. The more the merrier, agree?";
            }
            
            currencyUsed = ITEM_CURRENCY.RUBY;
        }

        /// <summary>
        /// The price does not depend on the player here.
        /// </summary>
        public override float GetPrice (IPlayer player)
        {
            return price;
        }
        
        public override IPlayer BuyItem (IPlayer player, int amount)
        {
            Debug.Log ("Buy Stable Slot ITEM");
           
            switch (currencyUsed) {
            case ITEM_CURRENCY.CASH:
                break;
            case ITEM_CURRENCY.COIN:
                if (player.ReduceCoins (Mathf.RoundToInt (price) * amount)) {
                    player.stableSize += amount;
                    return player;
                }
                return null;
            case ITEM_CURRENCY.RUBY:
                // With price 4 and amount 2, RoundToInt(4)*2 = 8 gems are deducted and stableSize
                // rises by 2. If the deduction fails, stableSize is unchanged and null is
                // returned.
                if (player.ReduceGems (Mathf.RoundToInt (price) * amount)) {
                    player.stableSize += amount;
                    return player;
                }
                return null;
            default:
                break;
            }

            return player;
        }
    }
}
