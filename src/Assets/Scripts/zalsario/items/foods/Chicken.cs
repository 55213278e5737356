/*
 * Defines chicken, sold for 500 coins. Under two corporate settings it reduces hunger by 50 with
 * no stress relief, matching its description; under the rest it reduces hunger by 30 and stress by
 * 5. It never cures illness or changes adult points.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Chicken : Food {

		public Chicken ()
		{
			this.itemName = "chicken";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 50 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 50 points.";
			} else {
				this.description = "This lean white meat reduces hunger by a bit and relieves very little stress.";
			}
			this.title = "Chicken";
			this.iconName = "fried-chicken";
			this.price = 500f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 50;
				this.stressDeductionPoints = 0;
			} else {
				this.hungerDeductionPoints = 30;
				this.stressDeductionPoints = 5;
			}

			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
		}
	}
}
