using UnityEngine;
using System;

namespace zalsario
{
    public class ShopItems : IShopItems
    {
        private PurchasableItem [] items;

        public CashItem[] gemItems
        {
            get;
            set;
        }
        public CritterTokenItem[] critterEggItems
        {
            get;
            set;
        }
        public Food[] foodItems
        {
            get;
            set;
        }
        public EnergyItem[] energyItems
        {
            get;
            set;
        }
        public CoinItem[] coinItems
        {
            get;
            set;
        }
        public StableSlotItem[] stableSlotItems
        {
            get;
            set;
        }

        public bool isCashItemsReady 
        { 
            get;
            set;
        }

        public void InitShopItems()
        {
            InitCashItems();

            InitFoodItems();

            InitEggItems();

            InitEnergyItems();

            InitCoinItems();

            InitStableSlotItems();
        }

        public void InitCashItems()
        {
#if UNITY_EDITOR

            var products = new System.Collections.Generic.List<Soomla.Store.VirtualCurrencyPack>(Soomla.Store.StoreInfo.CurrencyPacks);
            products.Sort(
                delegate(Soomla.Store.VirtualCurrencyPack x, Soomla.Store.VirtualCurrencyPack y)
                {
                    return x.CurrencyAmount.CompareTo(y.CurrencyAmount);
                }
            );

            items = new PurchasableItem[products.Count];

            gemItems = new CashItem[items.Length];
            
            for (int i=0; i<products.Count; i++) 
            {
                Soomla.Store.VirtualCurrencyPack item = products [i]; 
                CashItem cashItem = new CashItem();
                
                string id = item.ItemId;
                if (id.Contains("_qa"))
                {
                    id = id.Replace("_qa", string.Empty);
                }
                
                if (id.Contains("_testflight"))
                {
                    id = id.Replace("_testflight", string.Empty);
                }

                cashItem = CashItemLookup.GetCashItemByCashItemId(id);
                cashItem.cashItemQuantity = item.Name;
                cashItem.cashItemIconName = id;
                cashItem.cashItemitemId = id;
                
                gemItems.SetValue(cashItem, i);
            }

            return;
#endif
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.CAFE_BAZAAR)
            {
                var products = new System.Collections.Generic.List<Soomla.Store.VirtualCurrencyPack>(Soomla.Store.StoreInfo.CurrencyPacks);
                products.Sort(
                    delegate(Soomla.Store.VirtualCurrencyPack x, Soomla.Store.VirtualCurrencyPack y)
                    {
                        return x.CurrencyAmount.CompareTo(y.CurrencyAmount);
                    }
                );
                
                items = new PurchasableItem[products.Count];
                
                gemItems = new CashItem[items.Length];
                
                for (int i=0; i<products.Count; i++) 
                {
                    Soomla.Store.VirtualCurrencyPack item = products [i]; 
                    CashItem cashItem = new CashItem();
                    
                    string id = item.ItemId;
                    if (id.Contains("_qa"))
                    {
                        id = id.Replace("_qa", string.Empty);
                    }
                    
                    if (id.Contains("_testflight"))
                    {
                        id = id.Replace("_testflight", string.Empty);
                    }

                    cashItem = CashItemLookup.GetCashItemByCashItemId(id);
                    cashItem.cashItemQuantity = item.Name;
                    cashItem.cashItemIconName = id;
                    cashItem.cashItemitemId = id;
                    
                    gemItems.SetValue(cashItem, i);
                }
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
                     Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                gemItems = new CashItem[0];

            }
            else
            {
                items = Unibiller.AllPurchasableItems;
                gemItems = new CashItem[items.Length];

                for (int i=0; i<items.Length; i++) 
                {
                    CashItem cashItem = new CashItem();

                    string id = items [i].Id;
                    if (id.Contains("_qa"))
                    {
                        id = id.Replace("_qa", string.Empty);
                    }
                    
                    if (id.Contains("_testflight"))
                    {
                        id = id.Replace("_testflight", string.Empty);
                    }

                    cashItem = CashItemLookup.GetCashItemByCashItemId(id);

                    if (items [i].localizedPriceString != null)
                    {
                        cashItem.cashItemPrice = items [i].localizedPriceString;
                    }

                    cashItem.cashItemQuantity = items [i].localizedTitle;
                    cashItem.cashItemIconName = id;
                    cashItem.cashItemitemId = items[i].Id;
                    
                    gemItems.SetValue(cashItem, i);
                }
            }
        }

        public void InitCoinItems()
        {
            int totalItemTypes = Enum.GetNames(typeof(COIN_ITEM_TYPE)).Length;
            
            coinItems = new CoinItem[totalItemTypes];
            
            for (int i =0; i< totalItemTypes; i++) 
            {
                coinItems.SetValue(CoinItemLookup.GetCoinItemById(i), i);
            }
            
        }

        public void InitEggItems()
        {
            int totalItemTypes = 3;
            
            critterEggItems = new CritterTokenItem[totalItemTypes];
            
            for (int i =0; i< totalItemTypes; i++) 
            {
                critterEggItems.SetValue(CritterTokenItemLookup.GetCritterTokenItemById(i), i);
            }
            
        }

        public void InitFoodItems()
        {
            int totalItemTypes = Enum.GetNames(typeof(FOOD_TYPE)).Length;
            
            foodItems = new Food[totalItemTypes];
            
            for (int i =0; i< totalItemTypes; i++) 
            {
                foodItems.SetValue(FoodLookup.GetFoodInfoById(i), i);
            }
            
        }


        public void InitEnergyItems()
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
			    Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
				int totalItemTypes = 2;
				
                energyItems = new EnergyItem[totalItemTypes];

                energyItems.SetValue(EnergyItemLookup.GetEnergyItemById(EnergyItemLookup.GetEnergyItemIdByName("Energy Refill")), 0);
                energyItems.SetValue(EnergyItemLookup.GetEnergyItemById(EnergyItemLookup.GetEnergyItemIdByName("Energy Max Up")), 1);
            }
            else
            {
                int totalItemTypes = 1;
                
                energyItems = new EnergyItem[totalItemTypes];
                
                energyItems.SetValue(EnergyItemLookup.GetEnergyItemById(EnergyItemLookup.GetEnergyItemIdByName("Energy Refill")), 0);	    
            }
        }

        public void InitStableSlotItems()
        {
            int totalItemTypes = Enum.GetNames(typeof(SLOT_ITEM_TYPE)).Length;
            
            stableSlotItems = new StableSlotItem[totalItemTypes];
            
            for (int i =0; i< totalItemTypes; i++) 
            {
                stableSlotItems.SetValue(SlotItemLookup.GetStableSlotItemById(i), i);
            }
        }

        public StableSlotItem GetStableSlotItemByName(string item)
        {
            StableSlotItem stableSlotItem = new StableSlotItem();
            stableSlotItem = (StableSlotItem)SlotItemLookup.GetStableSlotItemById(SlotItemLookup.GetStableSlotItemIdByName(item));
            Debug.Log(stableSlotItem.itemName);
            return stableSlotItem;
            
        }

    }
}
