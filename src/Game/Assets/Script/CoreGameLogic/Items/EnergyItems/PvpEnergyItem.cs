/*
 * Base type for pvp energy items. It holds their shared shop fields, maps the chosen currency to
 * an icon name, and gives a default purchase that deducts one rounded price in coins or gems. A
 * subclass must supply the effect of using the item on a player; using it on a critter does
 * nothing.
 */
using System;
using UnityEngine;

namespace zalsario
{
    public class PvpEnergyItem : IItems
    {
        public PvpEnergyItem ()
        {
            itemType = "pvpenergy";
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

        public virtual IPlayer BuyItem( IPlayer player, int amount )
        {
            Debug.Log("BuyPvpEnergy");
            
            switch (currencyUsed) {
            case ITEM_CURRENCY.CASH:
                break;
            case ITEM_CURRENCY.COIN:
                // Deducts Mathf.RoundToInt(price) once and grants no item; a null result means the
                // player could not pay.
                if (player.ReduceCoins(Mathf.RoundToInt(price)))
                    return player;
                return null;
            case ITEM_CURRENCY.RUBY:
                if (player.ReduceGems(Mathf.RoundToInt(price)))
                    return player;
                return null;
            default:
                break;
            }
            
            return player;
            
        }

        public virtual IPlayer UseItemOnPlayer( IPlayer player )
        {
            // Calling this base version throws, so every subclass used on a player needs its own
            // override.
            throw new System.Exception("UseItemOnPlayer() for energy item should be overriden");
		}

        public virtual IPlayer UseItemOnCritter( IPlayer player )
        {
            Debug.Log("energy not used for critter, doing nothing...");
            return player;
        }
    }
}
