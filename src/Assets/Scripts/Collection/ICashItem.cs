/*
 * Describes an item sold for real money, with price, quantity, icon and identifiers kept as
 * strings, plus the currency and quantity it grants.
 */
using UnityEngine;

namespace zalsario {
	public interface ICashItem
	{
		string cashItemPrice { get; set; }
		string cashItemQuantity { get; set; }
		string cashItemIconName { get; set; }
		string cashItemitemId { get; set; }
		string cashItemIdentifier { get; set; }

		ITEM_CURRENCY currencySold { get; set; }
		int quantitySold { get; set; }
	}
}
