/*
 * Defines french fries, priced at 100 coins, with fire affinity and a star requirement of 3. Two
 * corporate settings reduce hunger by 25, matching their fullness description; all others reduce
 * it by 30. Only hunger and description depend on the setting, and there is no stress relief, cure
 * or adult-point bonus.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class FrenchFries : Food {
		public FrenchFries () {
			this.itemName = "frenchfries";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else {
				this.description = "This unhealthy snack reduces hunger by a bit.";
			}
			this.title = "French Fries";
			this.iconName = "ffries";
			this.price = 100f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
			} else {
				this.hungerDeductionPoints = 30;
			}
			this.stressDeductionPoints = 0;

			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.FIRE;
			this.foodStarRequirement = 3;
		}
	}
}
