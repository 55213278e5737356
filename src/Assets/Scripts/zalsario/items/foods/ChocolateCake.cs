/*
 * Defines chocolate cake, priced at 200 coins, with earth affinity and a star requirement of 3.
 * Two corporate settings share a fullness description and a 25-point hunger cut. Every other
 * setting cuts hunger by 40, and the description says creature instead of critter for two further
 * settings. It relieves no stress and cures nothing.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class ChocolateCake : Food {
		public ChocolateCake ()
		{
			this.itemName = "chocolatecake";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				this.description = "This dessert reduces hunger by a small amount as it makes your creature thirsty.";
			} else {
				this.description = "This dessert reduces hunger by a small amount as it makes your critter thirsty.";
			}
			this.title = "Chocolate Cake";
			this.iconName = "choc-cake";
			this.price = 200f;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
			} else {
				this.hungerDeductionPoints = 40;
			}
			this.stressDeductionPoints = 0;

			this.removeIllness = false;
			this.adultPointsAdjustment = 0;
			this.foodElementAffinity = ELEMENT.EARTH;
			this.foodStarRequirement = 3;
		}
	}
}
