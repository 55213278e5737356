/*
 * A food item with a quantity and the hunger, stress, illness and adult point changes it carries.
 * Generate fills it from a food id.
 */
using UnityEngine;
namespace zalsario {
	public interface IFood
	{
		int quantity { get; set; }
		
		int hungerDeductionPoints { get; set;}
		
		int stressDeductionPoints { get; set; }
		
		bool removeIllness { get; set; }
		
		int adultPointsAdjustment { get; set; }

		void Generate(int foodId, int quantity);
	}
}
