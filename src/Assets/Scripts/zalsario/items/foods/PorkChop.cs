/*
 * Defines the pork chop, priced at 1000 coins, with neutral affinity and a star requirement of 4.
 * Under two corporate settings it cuts hunger by 25 and relieves no stress; elsewhere it cuts
 * hunger by 40 and stress by 5. It never cures illness or adjusts adult points.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class PorkChop : Food {
		public PorkChop ()
		{
			this.itemName = "porkchop";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else {
				this.description = "This meat that reduces hunger by a small amount is full of high fiber protein.";
			}
			this.title = "Pork Chop";
			this.iconName = "porkchop";
			this.price = 1000f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
				this.stressDeductionPoints = 0;
			} else {
				this.hungerDeductionPoints = 40;
				this.stressDeductionPoints = 5;
			}
			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.NEUTRAL;
			this.foodStarRequirement = 4;
		}
	}
}
