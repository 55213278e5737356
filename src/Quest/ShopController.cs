/*
 * Declares the shop item categories, with NONE as the last value.
 */
using UnityEngine;

namespace zalsario
{
	public enum SHOP_ITEMS {
		RUBY,
		CRITTER_EGG,
		FOOD,
		ENERGY,
		COINS,
		HEALTH,
		WEALTH,
		CRITTER, 
		CRUCIBLE,
		NONE
	}

}
