/*
 * Describes a miscellaneous inventory item. Generate copies catalogue fields from the shared
 * MisckLookUp entry into this instance. BuyItem charges the player in coins or rubies, then adds
 * the item to the player's inventory under the "misc" item type. Items priced in CASH pass through
 * BuyItem unchanged.
 */
namespace zalsario
{
	public class Misc : IMisc, IItems
		
	{
		public Misc ()
		{
			// Every Misc, including each lookup subclass, starts with this type string, which
			// BuyItem and UseItemOnCritter pass as the inventory category.
			itemType = "misc";
		} 

		public string itemType {get;set;}

		public int id { get; set; }

		public string itemName { get; set; }

		public float price { set; get; }

		public string title { set; get; }

		public string description { get; set; }

		public string iconName { get; set; }

		public string itemInfo {set;get;}

		public ITEM_CURRENCY currencyUsed { get; set; }

		public int quantity { get; set; }

		public void Generate(int miscId, int quantity)
		{
			// Reads the shared reference entry; an id outside the array throws. Title and
			// description are not copied into this instance.
			Misc miscItemInfo = MisckLookUp.GetMiscInfoById(miscId);
			id = miscItemInfo.id;
			itemName = miscItemInfo.itemName;
			iconName = miscItemInfo.iconName;
			price = miscItemInfo.price;
			currencyUsed = miscItemInfo.currencyUsed;
			this.quantity = quantity;
		}

		public string GetCurrencyIcon()
		{
			switch (currencyUsed)
			{
			case ITEM_CURRENCY.COIN:
				return "coin-icon";
			case ITEM_CURRENCY.RUBY:
				return "ruby-icon";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// The price is rounded to whole currency units and deducted once, whatever the amount;
		/// e.g. a coin price of 12.4 deducts 12 coins and adds amount items. A failed deduction
		/// returns null instead of the player, so callers can tell the purchase was refused. CASH
		/// and unknown currencies return the player untouched and add nothing.
		/// </summary>
		public virtual IPlayer BuyItem(IPlayer player, int amount)
		{
			switch (currencyUsed)
			{
				case ITEM_CURRENCY.CASH:
					break;
				case ITEM_CURRENCY.COIN:
				{
					if (player.ReduceCoins(UnityEngine.Mathf.RoundToInt(price)))
					{
						player.AddItem(itemType, id.ToString(), amount.ToString());
						return player;
					}
					return null;
				}
				case ITEM_CURRENCY.RUBY:
				{
					if (player.ReduceGems(UnityEngine.Mathf.RoundToInt(price)))
					{
						player.AddItem(itemType, id.ToString(), amount.ToString());
						return player;
					}
					return null;
				}
				default:
					break;
			}
			return player;
		}

		public virtual IPlayer UseItemOnPlayer(IPlayer player)
		{
			UnityEngine.Debug.Log("UseItemOnPlayer() not used for food / medicine items, doing nothing...");
			return player;
		}

		public virtual IPlayer UseItemOnCritter(IPlayer player)
		{
			// Removes exactly one of this item, passing the count as the string "1" in the same
			// form AddItem takes its amount.
			player.RemoveItem(itemType, id.ToString(), 1.ToString());
			return player;
		}
	}
}
