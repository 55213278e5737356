/*
 * Defines pizza, priced at 500 coins, with wind affinity and a star requirement of 3. Two
 * corporate settings reduce hunger by 25 to match their fullness description. All others reduce it
 * by 50, the largest hunger cut after the elixir. It gives no stress relief, cure or adult-point
 * bonus.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Pizza : Food {

		public Pizza()
		{
			this.itemName = "pizza";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else {
				this.description = "This calorie-heavy, meat-lovers special pizza order reduces hunger moderately.";
			}
			this.title = "Pizza";
			this.iconName = "pizza-icon";
			this.price = 500f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
			} else {
				this.hungerDeductionPoints = 50;
			}
			this.stressDeductionPoints = 0;

			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.WIND;
			this.foodStarRequirement = 3;
		}
	}
}
