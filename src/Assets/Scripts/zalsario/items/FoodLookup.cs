/*
 * Food ids are indexes into one shared array of food instances, so reordering the array changes
 * every id. GetFoodIdByName scans for a case-insensitive name match and returns -1 with a logged
 * error if none matches.
 */
using System;

using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario
{
    public class FoodLookup : IFoodLookup
    {
		public static Food[] FOOD_TYPE_REFERENCE = new Food[]{
			new Asparagus(),
			new FrenchFries(),
			new ChocolateCake(),
			new Pizza(),
			new Salmon(),
			new Chicken(),
			new PorkChop(),
			new Medicine(),
			new Elixir()
		};
		
		/// <summary>
		/// Hands back the shared instance, not a copy, after stamping its index as the id.
		/// </summary>
		public static Food GetFoodInfoById(int foodId) {
			Food food = FOOD_TYPE_REFERENCE [foodId];
			food.id = foodId;
			return food;
		}

		public static int GetFoodIdByName(string foodName) {
			for (int i = 0; i < FOOD_TYPE_REFERENCE.Length; i++) {
				Food g = FOOD_TYPE_REFERENCE [i];
				if (g.itemName.Equals (foodName, StringComparison.OrdinalIgnoreCase)) {
					return i ;
				}
			}
					
			Debug.LogError("Food name " + foodName + " not found in list");
			return -1;
		}

		public static bool IsMedicine(int foodId) {
			return FOOD_TYPE_REFERENCE[foodId].removeIllness;
		}
    }
}
