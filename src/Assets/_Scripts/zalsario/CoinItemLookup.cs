using UnityEngine;
using System;

namespace zalsario{
	// Class that provides functions for getting Coin Items by Id, Name, etc.
	public class CoinItemLookup : ICoinItemLookup
	{
		public CoinItemLookup ()
		{

		}

		// The index of an item in this array is used as its id
		private static IItems[] COIN_ITEM_TYPE_REFERENCE = new IItems[] { 
			new CoinPack(),
			new CoinStack(),
			new CoinRack(),
			new CoinVault()
		};

		// Gets and returns a coin item by its Id (index in the array)
		public static IItems GetCoinItemById( int id )
		{
			// id is the array index, and an out-of-range id throws. The array is static, so its
			// descriptions are fixed by CorporateSettings when this class is first used.
			IItems item = COIN_ITEM_TYPE_REFERENCE[id];
			// Sets id on the shared instance, not on a copy.
			item.id = id;
			return item;
		}

		// Search for an item by name
		// Returns an items id from the array, or -1 if not found
		public static int GetCoinItemIdByName( string itemName )
		{
			for(int i = 0; i < COIN_ITEM_TYPE_REFERENCE.Length; ++i)
			{
				IItems item = COIN_ITEM_TYPE_REFERENCE[i];
				if ( item.itemName.Equals(itemName,StringComparison.OrdinalIgnoreCase) == true )
				{
					return i;
				}
			}
			// After logging this returns -1; GetCoinItemById(-1) would throw.
			Debug.LogError("Coin Item name " + itemName + " not found in list");
			return -1;
		}
	}	
}
