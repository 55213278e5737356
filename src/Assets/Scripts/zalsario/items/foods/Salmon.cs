/*
 * Defines salmon, priced at 200 coins, with water affinity and a star requirement of 3. Two
 * corporate settings give a 25-point hunger cut and no stress relief. Every other setting gives 15
 * hunger and 5 stress, so there it relieves less hunger than any other food but medicine.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Salmon : Food {

		public Salmon()
		{
			this.itemName = "salmon";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else {
				this.description = "This succulent fish reduces hunger by a snippet and relieves very little stress.";
			}
			this.title = "Salmon";
			this.iconName = "salmon";
			this.price = 200f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
				this.stressDeductionPoints = 0;
			} else {
				this.hungerDeductionPoints = 15;
				this.stressDeductionPoints = 5;
			}
			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.WATER;
			this.foodStarRequirement = 3;
		}
	}
}
