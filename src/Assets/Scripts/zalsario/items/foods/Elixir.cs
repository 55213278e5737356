/*
 * Defines the elixir, the only food priced in rubies (48), with holy affinity and no star
 * requirement. Under two corporate settings it only reduces hunger by 25. Elsewhere it reduces
 * hunger and stress by 100 each and cures illness. It also sets adultPointsAdjustment to 15, which
 * feeding turns into a 15 percent rise in adult points, so 40 becomes 46.
 */
using UnityEngine;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Elixir : Food {
		public Elixir ()
		{
			this.itemName = "elixir";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				this.description = "This increases innate potential. Relieves your creature of all stress and hunger too.";
			} else {
				this.description = "This increases innate potential. Relieves your critter of all stress and hunger too.";
			}

			this.title = "Elixir";
			this.iconName = "elixr";
			this.price = 48;
			this.currencyUsed = ITEM_CURRENCY.RUBY;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
				this.stressDeductionPoints = 0;
				this.removeIllness = false;
				this.adultPointsAdjustment = 0;
			} else {
				this.hungerDeductionPoints = 100;
				this.stressDeductionPoints = 100;
				this.removeIllness = true;
				this.adultPointsAdjustment = 15;
			}
			this.foodElementAffinity = ELEMENT.HOLY;
			this.foodStarRequirement = 0;
		}
	}
}
