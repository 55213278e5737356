/*
 * Gives the price, quantity, icon name and item id of a cash item, all as strings.
 */
using UnityEngine;
namespace zalsario {
	public interface ICashItems
	{
		string price { get; set; }
		
		string quantity { get; set; }
		
		string iconName { get; set; }
		
		string itemId { get; set; }

	}
}
