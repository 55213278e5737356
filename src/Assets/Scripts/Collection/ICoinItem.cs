/*
 * Names the currency an item sells and how many units of it are sold.
 */
using UnityEngine;
namespace zalsario {
	public interface ICoinItem
	{
		ITEM_CURRENCY currencySold { get; set; }
		int quantitySold { get;  set; }
	}
}
