// Stand-in for the Unibill billing plug-in (no app store here): the store holds the items of the game's Resources/unibillInventory.json;
// a purchase answers unpaid (onPurchaseFailed) unless a test's own call, Unibiller.TestMarkPaid(id), has marked the item paid.
// As the app store's, a purchase's answer reaches the game on the next frame.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Unibill;
using UnityEngine;

namespace Unibill
{
	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }
		public string Receipt { get; private set; }
		public PurchaseEvent(PurchasableItem item, string receipt) { PurchasedItem = item; Receipt = receipt; }
	}

	public class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }
		public string Reason { get; private set; }
		public PurchaseFailedEvent(PurchasableItem item, string reason) { PurchasedItem = item; Reason = reason; }
	}
}

namespace Unibill.Impl
{
	// Reads "purchasableItems" (an object keyed by id, or an array of objects with "id") from the inventory json.
	static class InventoryReader
	{
		internal static List<PurchasableItem> Read(string json)
		{
			List<PurchasableItem> items = new List<PurchasableItem>();
			JToken list = JObject.Parse(json)["purchasableItems"];
			if (list == null) return items;
			foreach (JToken t in list)
			{
				JToken o = t is JProperty ? ((JProperty)t).Value : t;
				string id = t is JProperty ? ((JProperty)t).Name : (string)(o["id"] ?? o["@id"]);
				items.Add(new PurchasableItem(id, (string)o["name"] ?? id, (string)o["description"] ?? string.Empty, (string)o["localizedPriceString"]));
			}
			return items;
		}
	}
}

public class PurchasableItem
{
	public string Id { get; private set; }
	public string name { get; private set; }
	public string description { get; private set; }
	public string localizedTitle { get { return name; } }
	public string localizedPriceString { get; private set; }
	public PurchasableItem(string id, string name, string description, string localizedPriceString)
	{
		Id = id; this.name = name; this.description = description; this.localizedPriceString = localizedPriceString;
	}
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	static List<PurchasableItem> items = new List<PurchasableItem>();
	static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	static readonly HashSet<string> paid = new HashSet<string>();

	public static bool Initialised { get; private set; }
	public static PurchasableItem[] AllPurchasableItems { get { return items.ToArray(); } }

	public static void Initialise()
	{
		TextAsset inventory = Resources.Load("unibillInventory.json") as TextAsset;
		UnibillState state = inventory == null ? UnibillState.CRITICAL_ERROR : UnibillState.SUCCESS;
		items = new List<PurchasableItem>();
		if (inventory != null)
		{
			try { items = Unibill.Impl.InventoryReader.Read(inventory.text); }
			catch (Exception e) { Debug.LogError("unibillInventory.json: " + e.Message); state = UnibillState.SUCCESS_WITH_ERRORS; }
		}
		Initialised = state != UnibillState.CRITICAL_ERROR;
		if (onBillerReady != null) onBillerReady(state);
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int n;
		return item != null && purchaseCounts.TryGetValue(item.Id, out n) ? n : 0;
	}

	public static void initiatePurchase(string purchasableId, string developerPayload = "")
	{
		PurchasableItem item = items.Find(i => i.Id == purchasableId);
		if (!Initialised || item == null || !paid.Remove(purchasableId))
		{
			string reason = !Initialised ? "BILLER_NOT_READY" : item == null ? "UNKNOWN_PRODUCT" : "USER_CANCELLED";
			PurchaseFailedEvent failed = new PurchaseFailedEvent(item ?? new PurchasableItem(purchasableId, purchasableId, string.Empty, null), reason);
			Engine.Later(() => { if (onPurchaseFailed != null) onPurchaseFailed(failed); });
			return;
		}
		purchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
		Engine.Later(() => { if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(item, developerPayload)); });
	}

	// For tests only: the next purchase of this item is paid.
	public static void TestMarkPaid(string purchasableId) { paid.Add(purchasableId); }
}
