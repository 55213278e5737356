/*
 * Declares the currencies that items are priced in and the item categories.
 */
namespace zalsario
{
	public enum ITEM_CURRENCY
	{
		CASH,
		RUBY,
		COIN
	}

	public enum ITEM_TYPE
	{
		RUBY,
		FOOD,
		CRITTER,
		ENERGY,
		COIN,
		STABLE_SLOT
	}
}
