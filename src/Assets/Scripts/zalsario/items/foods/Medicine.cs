/*
 * Defines medicine, priced at 2000 coins, with neutral affinity and a star requirement of 5. Its
 * itemType is set to medicine, so add and remove calls file it apart from food. Under two
 * corporate settings it acts as plain food, reducing hunger by 25 without curing. Elsewhere it
 * reduces no hunger and sets removeIllness, the flag FoodLookup.IsMedicine reports.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Medicine : Food {
		public Medicine ()
		{
			this.itemName = "medicine";
			this.itemType = "medicine";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				this.description = "This antibiotic fully heals your creature from any illness.";
			} else {
				this.description = "This antibiotic fully heals your critter from any illness.";
			}
			this.title = "Medicine";
			this.iconName = "med";
			this.price = 2000f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
				this.removeIllness = false;
			} else {
				this.hungerDeductionPoints = 0;
				this.removeIllness = true;
			}

			this.stressDeductionPoints = 0;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.NEUTRAL;
			this.foodStarRequirement = 5;
		}
	}
}
