/*
 * Defines the free asparagus food, priced at zero coins. Two corporate settings get a fullness
 * description and a 25-point hunger reduction; every other setting gets a flavour description and
 * 20 points. It removes no stress or illness and gives no adult-point bonus.
 */
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario {
	public class Asparagus : Food {
		public Asparagus () {
			this.itemName = "asparagus";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				this.description = "Increases Fullness by 25 points.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.description = "Increases Fullness by 25 points.";
			} 
			else {
				this.description = "This unfilling vegetable reduces hunger by a snippet.";
			}
			this.title = "Asparagus";
			this.iconName = "asparagus";
			this.price = 0;
			this.currencyUsed = ITEM_CURRENCY.COIN;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				this.hungerDeductionPoints = 25;
			} else {
				this.hungerDeductionPoints = 20;
			}
			this.stressDeductionPoints = 0;
			this.removeIllness = false;
			this.adultPointsAdjustment = 0;			
		}

	}
}
