/*
 * Holds the fixed catalogue of misc items, where an item's id is its index in MISC_TYPE_REFERENCE.
 * GetMiscInfoById hands out the shared array entry itself. GetMiscIdByName maps a name back to
 * that index with a case-insensitive linear search.
 */
using System;
using UnityEngine;

namespace zalsario
{
	public class MisckLookUp : IMiscLookUp
	{


		public MisckLookUp ()
		{
		}

		public static Misc[] MISC_TYPE_REFERENCE = {

			new HolyEventPart1(),
			new HolyEventPart2(),
			new HolyEventPart3()
		};

		public static Misc GetMiscInfoById(int miscId)
		{
			Misc miscItem = MISC_TYPE_REFERENCE[miscId];
			// Stamps the index onto the shared instance, so every caller asking for the same id
			// receives the same object.
			miscItem.id = miscId;
			return miscItem;
		}


		public static int GetMiscIdByName(string miscName)
		{
			for (int i = 0; i < MISC_TYPE_REFERENCE.Length; i++)
			{
				Misc tempMisc = MISC_TYPE_REFERENCE[i];
				// Ordinal, case-insensitive match: "saintlyrelic2" finds HolyEventPart2 and
				// returns 1.
				if (tempMisc.itemName.Equals(miscName, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			Debug.LogError("Misc name " + miscName + " not found in list");
			// -1 means not found, so callers must check for it before using the result as an
			// index.
			return -1;

		}
	}

	public class HolyEventPart1 : Misc
	{
		public HolyEventPart1()
		{
			itemName = "SaintlyRelic1";	
			description = "These relics are said to be pieces of a divine token. Five of these pieces can be found at Enigmatic Springs.";
			title = "Saintly Springs Relic";
			iconName = "unique-token";
			price = 0;
			// A price of 0 in CASH sends Misc.BuyItem down its CASH branch, which adds nothing to
			// the player.
			currencyUsed = ITEM_CURRENCY.CASH;
		}
	}

	public class HolyEventPart2 : Misc
	{
		public HolyEventPart2()
		{
			itemName = "SaintlyRelic2";	
			description = "These relics are said to be pieces of a divine token. Five of these pieces can be found at Tavon Ruins.";
			title = "Saintly Ruins Relic";
			iconName = "unique-token";
			price = 0;
			currencyUsed = ITEM_CURRENCY.CASH;
		}
	}

	public class HolyEventPart3 : Misc
	{
		public HolyEventPart3()
		{
			itemName = "SaintlyRelic3";	
			description = "These relics are said to be pieces of a divine token. Five of these pieces can be found at Lake Rivienne.";
			title = "Saintly Lake Relic";
			iconName = "unique-token";
			price = 0;
			currencyUsed = ITEM_CURRENCY.CASH;
		}
	}

}
