// Stand-in for the Soomla Store plug-in (no app store here): the store holds the items of the game's IStoreAssets;
// a purchase answers unpaid (OnMarketPurchaseCancelled) unless a test's own call, SoomlaStore.TestMarkPaid(itemId), has marked the item paid.
// As the market's, a purchase's answer reaches the game on the next frame.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {}
	}

	public class PurchaseWithMarket
	{
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseWithMarket PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualGood> Goods = new List<VirtualGood>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
		public static List<VirtualCategory> Categories = new List<VirtualCategory>();

		internal static PurchasableVirtualItem Find(string id)
		{
			Predicate<PurchasableVirtualItem> match = i => i.ItemId == id || (i.PurchaseType != null && i.PurchaseType.ProductId == id);
			return (PurchasableVirtualItem)CurrencyPacks.Find(match) ?? Goods.Find(match);
		}
	}

	public static class StoreEvents
	{
		public static Action OnBillingSupported, OnBillingNotSupported, OnSoomlaStoreInitialized;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<string> OnUnexpectedErrorInStore;
	}

	public static class SoomlaStore
	{
		internal static readonly HashSet<string> paid = new HashSet<string>();
		public static bool Initialized { get; private set; }

		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(storeAssets.GetCurrencies());
			StoreInfo.Goods = new List<VirtualGood>(storeAssets.GetGoods());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(storeAssets.GetCurrencyPacks());
			StoreInfo.Categories = new List<VirtualCategory>(storeAssets.GetCategories());
			Initialized = true;
			if (StoreEvents.OnSoomlaStoreInitialized != null) StoreEvents.OnSoomlaStoreInitialized();
		}

		// For tests only: the next purchase of this item (item id or market product id) is paid.
		public static void TestMarkPaid(string itemId) { paid.Add(itemId); }
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		static int GetItemBalance(string itemId) { int n; return balances.TryGetValue(itemId, out n) ? n : 0; }

		public static void BuyItem(string itemId)
		{
			UnityEngine.Engine.Later(() => Answer(itemId));
		}

		static void Answer(string itemId)
		{
			PurchasableVirtualItem item = SoomlaStore.Initialized ? StoreInfo.Find(itemId) : null;
			if (item == null)
			{
				if (StoreEvents.OnUnexpectedErrorInStore != null) StoreEvents.OnUnexpectedErrorInStore(SoomlaStore.Initialized ? "No item with id " + itemId : "Store not initialized");
				return;
			}
			if (!SoomlaStore.paid.Remove(item.ItemId) && !(item.PurchaseType != null && SoomlaStore.paid.Remove(item.PurchaseType.ProductId)))
			{
				if (StoreEvents.OnMarketPurchaseCancelled != null) StoreEvents.OnMarketPurchaseCancelled(item);
				return;
			}
			VirtualCurrencyPack pack = item as VirtualCurrencyPack;
			if (pack != null)
			{
				int balance = balances[pack.CurrencyItemId] = GetItemBalance(pack.CurrencyItemId) + pack.CurrencyAmount;
				VirtualCurrency currency = StoreInfo.Currencies.Find(c => c.ItemId == pack.CurrencyItemId);
				if (currency != null && StoreEvents.OnCurrencyBalanceChanged != null) StoreEvents.OnCurrencyBalanceChanged(currency, balance, pack.CurrencyAmount);
			}
			else balances[item.ItemId] = GetItemBalance(item.ItemId) + 1;
			if (StoreEvents.OnItemPurchased != null) StoreEvents.OnItemPurchased(item, string.Empty);
		}
	}
}
