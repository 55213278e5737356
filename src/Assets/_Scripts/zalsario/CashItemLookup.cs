using UnityEngine;
using System;
using zalsario;

namespace zalsario{
	// Class that provides functions for getting Cash Items by Id, Name, etc.
	public class CashItemLookup : ICashItemLookup
	{
		public CashItemLookup ()
		{

		}

		// The index of an item in this array is used as its id
		private static CashItem[] CASH_ITEM_TYPE_REFERENCE = new CashItem[] { 
			new RubyPouch(),
			new RubyBag(),
			new RubyPot(),
			new RubyBox(),
			new RubySack(),
			new RubyChest(),
			new RubyCart(),
			new Ruby(),
		};

		// Gets and returns a CashItem by its Id (index in the array)
		public static IItems GetCashItemById( int id )
		{
			// id must be 0 to Length - 1; any other value throws IndexOutOfRangeException. The
			// entry returned is the shared array object, not a new one.
			CashItem item = CASH_ITEM_TYPE_REFERENCE[id];
			// The id is written onto the shared entry, so it stays set for every later caller.
			item.id = id;
			return item;
		}

		public static CashItem GetCashItemByCashItemId(string cashItemId)
		{		
			for(int i = 0; i < CASH_ITEM_TYPE_REFERENCE.Length; ++i)
			{
			   
				CashItem cItem = CASH_ITEM_TYPE_REFERENCE[i];				
				// The match ignores case. The first match wins, and null is returned if nothing
				// matches.
				if ( cItem.cashItemIdentifier.Equals(cashItemId,StringComparison.OrdinalIgnoreCase) == true )				
					return cItem;
			}
			
			return null;
		}

		// Search for an item by the name
		// Returns an items id from the array, or -1 if not found
		public static int GetCashItemIdByName( string itemName )
		{
			for(int k = 0; k < CASH_ITEM_TYPE_REFERENCE.Length; ++k)
			{
				IItems item = CASH_ITEM_TYPE_REFERENCE[k];
				if ( item.itemName.Equals(itemName,StringComparison.OrdinalIgnoreCase) == true )
				{
					return k;
				}
			}
			// This logs and returns -1 instead of throwing, so check the result before passing it
			// to GetCashItemById.
			Debug.LogError("Cash Item name " + itemName + " not found in list");
			return -1;
		}
	}	
}
