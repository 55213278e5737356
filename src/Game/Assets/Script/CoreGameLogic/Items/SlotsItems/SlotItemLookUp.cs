/*
 * Looks up stable slot items by index, which serves as the id, and finds an item's index by a
 * case-insensitive name match.
 */
using System;
using UnityEngine;

namespace zalsario
{
    public class SlotItemLookup : ISlotItemLookup
    {
        private static IItems [] SLOT_ITEM_TYPE_REFERENCE = new IItems [] {
            new StableSlot()
        };
        
        //this one assumes the array indexes match the ids
        public static IItems GetStableSlotItemById( int id )
        {
            // Returns the shared array instance after setting its id. Passing the -1 from a failed
            // name lookup throws IndexOutOfRangeException here.
            IItems returnItem = SLOT_ITEM_TYPE_REFERENCE[id];
            returnItem.id = id;
            return returnItem;
        }
        
        public static int GetStableSlotItemIdByName( string itemName )
        {

            for (int i = 0; i < SLOT_ITEM_TYPE_REFERENCE.Length; i++)
            {
                IItems items = SLOT_ITEM_TYPE_REFERENCE[i];
                if (items.itemName.Equals(itemName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            // A name that is not found yields -1 after logging an error.
            Debug.LogError("Energy Item name " + itemName + " not found in list");
            return -1;
        }
    }
}
