using UnityEngine;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario{
	/// <summary>
	/// A food or medicine item. Subclass constructors set the per-product stats, and inventory
	/// entries copy them through Generate.
	/// </summary>
	public class Food : IFood, IItems {

		public Food ()
		{
			itemType = "food";
		}

		public string itemType { get; set; }

		public int id { get; set; }

		// The String ID of the item; how to lookup on asset server
		public string itemName { get; set; }

		// How much the item is per stock count
		public float price { get; set; }

		/*In the store, the text that will be shown, 
		  In your status, what will be the title the item name*/
		public string title { get; set; }

		/*Description of the item. */
		public string description { get; set; }

		/* Icon of the item to be shown, reference the name on the asset server */
		public string iconName { get; set; }

		public string itemInfo { get; set; }

		public ITEM_CURRENCY currencyUsed { get; set; }

		// quantity of the specified item
		public int quantity { get; set; }

		public int hungerDeductionPoints  { get; set; }
		public int stressDeductionPoints  { get; set; }
		public bool removeIllness  { get; set; }
		public int adultPointsAdjustment  { get; set; }
		public ELEMENT foodElementAffinity  { get; set; }
		public int foodStarRequirement  { get; set; }

		/// <summary>
		/// Copies stats from the shared FoodLookup entry, so foodId must be a valid index into
		/// FOOD_TYPE_REFERENCE.
		/// </summary>
		public void Generate(int foodId, int quantity){
			Food foodInfo = FoodLookup.GetFoodInfoById (foodId);
			this.id = foodInfo.id;
			this.itemName = foodInfo.itemName;
			this.iconName = foodInfo.iconName;
			this.price = foodInfo.price;
			this.currencyUsed = foodInfo.currencyUsed;
			this.hungerDeductionPoints = foodInfo.hungerDeductionPoints;
			this.stressDeductionPoints = foodInfo.stressDeductionPoints;
			this.removeIllness = foodInfo.removeIllness;
			this.adultPointsAdjustment = foodInfo.adultPointsAdjustment;
			this.itemType = foodInfo.itemType;
			this.title = foodInfo.title;
			this.description = foodInfo.description;
			this.foodElementAffinity = foodInfo.foodElementAffinity;
			this.foodStarRequirement = foodInfo.foodStarRequirement;
			this.quantity = quantity;
		}

		/// <summary>
		/// Order matters: the adult point scaling runs after the one-point decrement. For an adult
		/// at 41 points with a 15 adjustment, 41 becomes 40, then 40 × 1.15 = 46.
		/// </summary>
		private void FeedCritter(ref Critter critter){
			critter.DecreaseHunger (this.hungerDeductionPoints);
			critter.DecreaseStress (this.stressDeductionPoints);

			// Increase / decrease training points depending on maturity of critter
			string tempMaturity = critter.GetMaturity ();
			if (tempMaturity.Equals ("juvenile", System.StringComparison.OrdinalIgnoreCase)) {
				critter.DecreaseJuvenilePoints (1);
			} else if (tempMaturity.Equals ("adult", System.StringComparison.OrdinalIgnoreCase)) {
				critter.DecreaseAdultPoints (1);
			}

			if(removeIllness)
				critter.RemoveIllness ();
			if (adultPointsAdjustment > 0) {
				// Only positive adjustments apply. Mathf.Round sends .5 to the even number.
				critter.trainingAttributes.adultPoints = (int)Mathf.Round(critter.trainingAttributes.adultPoints * (1f + (adultPointsAdjustment / 100f)));
			}
		}

		// return currency icon for item price display and purchases
		public string GetCurrencyIcon(){
			switch(this.currencyUsed){
			case ITEM_CURRENCY.COIN:
				return "coin-icon";

			case ITEM_CURRENCY.RUBY:
				return "ruby-icon";

				// Unknown currencies get no icon.
				default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns null and adds nothing when the player cannot pay. An unknown currency adds
		/// nothing and returns the player as is.
		/// </summary>
		public virtual IPlayer BuyItem(IPlayer player, int amount){

			switch (this.currencyUsed) {
			case ITEM_CURRENCY.COIN:
				if (player.ReduceCoins (Mathf.RoundToInt (this.price))) {
					player.AddItem (itemType, "" + this.id, "" + amount.ToString ());
					return player;
				} else {
					return null;
				}

			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (this.price))) {
					player.AddItem (itemType, "" + this.id, "" + amount.ToString ());
					return player;
				} else {
					return null;
				}
			}

			return player;
		}
			
		// not used
		public virtual IPlayer UseItemOnPlayer(IPlayer player){
			Debug.Log ("UseItemOnPlayer() not used for food / medicine items, doing nothing...");

			return player;
		}
			
		/// <summary>
		/// Removes one unit, found by name, then passes the active critter's array slot by ref so
		/// the feed changes it in place.
		/// </summary>
		public virtual IPlayer UseItemOnCritter(IPlayer player){
			player.RemoveItem (this.itemType, FoodLookup.GetFoodIdByName(this.itemName).ToString (), (1).ToString());
			FeedCritter(ref player.critters[player.activeCritterIndex]);
			return player;
		} 
	}
}
