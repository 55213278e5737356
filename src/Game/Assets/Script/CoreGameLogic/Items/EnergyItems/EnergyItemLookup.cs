/*
 * Maps energy items to integer ids, where an item's id is its index in ENERGY_TYPE_REFERENCE, and
 * finds that index by a case-insensitive name match.
 */
using System;
using UnityEngine;

namespace zalsario
{
    public class EnergyItemLookup : IEnergyItemLookup
    {
        //make sure this is updated when a new item is added
        public static IItems[] ENERGY_TYPE_REFERENCE = new IItems []
        {
            new FullEnergyRestore(),
            new EnergyMaxUp()
        };
        
        public static IItems GetEnergyItemById( int id )
        {
            // This returns the shared array instance, so setting id changes it for every caller.
            // An id outside the array throws IndexOutOfRangeException.
            IItems returnItem = ENERGY_TYPE_REFERENCE[id];
            returnItem.id = id;
            return returnItem;
        }
        
        public static int GetEnergyItemIdByName( string energyItemName )
        {
            for (int i=0; i<ENERGY_TYPE_REFERENCE.Length; i++)
            {
                IItems foodItem = ENERGY_TYPE_REFERENCE [i];
                if (foodItem.itemName.Equals (energyItemName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            Debug.LogError ("Energy Item name " + energyItemName + " not found in list");
            return -1;
        }
    }
}
