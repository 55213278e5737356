/*
 * Contract for the shop catalog. It holds one array per item kind, each with a matching Init
 * method, and InitShopItems as a single entry point. It also has a readiness flag for cash items
 * and a lookup of stable slot items by name.
 */
using UnityEngine;

namespace zalsario
{
	public interface IShopItems
	{
		CashItem[] 			gemItems 		{ get; set; } 
		CritterTokenItem[]  critterEggItems { get; set; }
		Food[] 				foodItems 		{ get; set; }
		EnergyItem[] 		energyItems		{ get; set; }
		CoinItem[] 			coinItems 		{ get; set; }
		StableSlotItem[]	stableSlotItems	{ get; set; }

		void InitCashItems();
		void InitEggItems();
		void InitFoodItems();
		void InitEnergyItems();
		void InitCoinItems();
		void InitStableSlotItems();

		StableSlotItem GetStableSlotItemByName(string item);

		bool isCashItemsReady 	{ get;set; }
		void InitShopItems();
	}
}
