/*
 * Defines five shop items that each turn into a critter. Each constructor fills in display and
 * pricing fields on the inherited base. BuyItem charges the player and records the item in their
 * inventory. UseItemOnPlayer, and CritterBought where it is defined, builds a critter through
 * Utilities. Description text is picked from Networking.CorporateSettings when the object is
 * constructed, so a later change to that setting leaves existing instances unchanged. All five
 * constructors set currencyUsed to COIN, so BuyItem takes the coin branch unless something changes
 * that field after construction.
 */
using UnityEngine;

namespace zalsario
{
	public class QueensToken : CritterTokenItem
	{
		public QueensToken()
		{
			itemName = "queenstoken";
			iconName = "unique-token";
			// A price of zero rounds to 0, so a purchase asks ReduceCoins to deduct nothing;
			// whether that succeeds depends on the player implementation.
			price = 0;
			title = "Queen's Token";
			description = "Awakens Feera. Obtained only from the \"Queen of the Peak!\" event.";
			currencyUsed = ITEM_CURRENCY.COIN;
		}

		/// <summary>
		/// Returns the same player on success and null when the coin or gem deduction reports
		/// failure, so callers must check for null before using the result. The price is deducted
		/// once per call; amount only sets the quantity string passed to AddItem.
		/// </summary>
		public override IPlayer BuyItem (IPlayer player, int amount)
		{
			Debug.Log ("Buy Event EGG");
			switch (currencyUsed) {
			// With CASH, the code skips both the deduction and AddItem and returns the player
			// unchanged.
			case ITEM_CURRENCY.CASH:
				break;
			case ITEM_CURRENCY.COIN:
				// Mathf.RoundToInt rounds price to the nearest whole coin before the deduction.
				// AddItem runs only after ReduceCoins returns true, so a failed charge never
				// grants the item.
				if (player.ReduceCoins (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), amount.ToString ());
				} else {
					return null;
				}
				break;
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (price))) {
					// The gem path records a quantity of 1, whatever amount was passed.
					player.AddItem (itemType, id.ToString (), 1.ToString ());
				} else {
					return null;
				}
				break;
			}
			return player;
		}

		/// <summary>
		/// Builds a critter without adding it to any player; UseItemOnPlayer below makes the same
		/// kind of critter and attaches it.
		/// </summary>
		public override ICritter CritterBought ()
		{
			ICritter critter;
            critter = Utilities.CreateCritter(0, "Feera");
			return critter;
		}

		public override IPlayer UseItemOnPlayer (IPlayer player)
		{
            ICritter critter = Utilities.CreateCritter(0, "Feera");
			// The player returned by AddCritterToPlayer replaces the local reference, and that
			// value is what the caller receives.
			player = Utilities.AddCritterToPlayer (player, critter);
			return player;
		}
	}

	public class RareToken : CritterTokenItem
	{
		public RareToken()
		{
			itemName = "raretoken";
			iconName = "rare-token";
			price = 9730;
			title = "Rare Token";
			// This branch is evaluated once per construction, and any setting that is not matched
			// falls through to the final else text.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Gives a random 2 to 4 star Animonster.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				description = "Gives a random 2 to 4 star Critter.";
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "These may contain 2 star creatures to 4 star creatures which are seldom seen and rumored to be scarce.";
			} else {
				description = "These may contain 2 star critters to 4 star critters which are seldom seen and rumored to be scarce.";
			}
			currencyUsed = ITEM_CURRENCY.COIN;
		}

		/// <summary>
		/// Same flow as QueensToken.BuyItem. With a price of 9730, the coin branch deducts 9730
		/// once, regardless of amount, and on success records amount units; null means the
		/// deduction failed.
		/// </summary>
		public override IPlayer BuyItem (IPlayer player, int amount)
		{
			Debug.Log ("Buy Rare EGG");
			switch (currencyUsed) {
			case ITEM_CURRENCY.CASH:
				break;
			case ITEM_CURRENCY.COIN:
				if (player.ReduceCoins (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), amount.ToString ());
				} else {
					return null;
				}
				break;
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), 1.ToString ());
				} else {
					return null;
				}
				break;
			}
			return player;
		}

		public override IPlayer UseItemOnPlayer (IPlayer player)
		{
            // Passes an empty name, whereas QueensToken passes a name along with its number.
            ICritter critter = Utilities.CreateCritter(1, string.Empty);
			player = Utilities.AddCritterToPlayer (player, critter);
			return player;
		}
	}

	public class RuinedToken : CritterTokenItem
	{
		public RuinedToken()
		{
			itemName = "ruinedtoken";
			iconName = "unique-token";
			// With a price of 1, a coin purchase deducts a single coin per call.
			price = 1;
			title = "Ruined Token";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
                description = "Various earth creatures can be awakened in the vast Tavon Desert using this ruined token.";
            } else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                description = "Various earth animonsters can be awakened in the vast Tavon Desert using this ruined token.";
			} else {
                description = "Various earth critters can be awakened in the vast Tavon Desert using this ruined token.";
            }
			currencyUsed = ITEM_CURRENCY.COIN;
		}

		/// <summary>
		/// Unlike the other tokens, this BuyItem logs nothing; it otherwise charges, records and
		/// returns null on failure in the same way.
		/// </summary>
		public override IPlayer BuyItem (IPlayer player, int amount)
		{
            switch (currencyUsed) {
			case ITEM_CURRENCY.CASH:
				break;
			case ITEM_CURRENCY.COIN:
				if (player.ReduceCoins (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), amount.ToString ());
				} else {
					return null;
				}
				break;
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), 1.ToString ());
				} else {
					return null;
				}
				break;
			}
			return player;
		}

		public override IPlayer UseItemOnPlayer (IPlayer player)
		{
            ICritter critter = Utilities.CreateCritter(101, string.Empty);
			player = Utilities.AddCritterToPlayer (player, critter);
			return player;
		}
	}

	/// <summary>
	/// TutorialToken and TutorialToken2 differ only in itemName. Their title, price, icon,
	/// descriptions and critter creation all match, so both are shown as Common Token.
	/// </summary>
	public class TutorialToken : CritterTokenItem
	{
		public TutorialToken()
		{
			itemName = "tutorialtoken";
			iconName = "special-token";
			price = 1000;
			title = "Common Token";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
                description = "These contain creatures ranging from 1 to 3 stars. They may be common, but they are still reliable.";
            } else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                description = "These contain animonsters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
			} else {
                description = "These contain critters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
            }
			currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{
			Debug.Log ("Buy Common EGG");
			switch (currencyUsed) {
			case ITEM_CURRENCY.CASH:
				break;
			case ITEM_CURRENCY.COIN:
				if (player.ReduceCoins (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), amount.ToString ());
				} else {
					return null;
				}
				break;
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), 1.ToString ());
				} else {
					return null;
				}
				break;
			}
			return player;
		}

		/// <summary>
		/// Creates the critter without attaching it to a player; UseItemOnPlayer does the
		/// attaching.
		/// </summary>
		public override ICritter CritterBought ()
		{
			ICritter critter;
            critter = Utilities.CreateCritter(3, string.Empty);
			return critter;
		}

		public override IPlayer UseItemOnPlayer (IPlayer player)
		{
            ICritter critter = Utilities.CreateCritter(3, string.Empty);
			player = Utilities.AddCritterToPlayer (player, critter);
			return player;
		}
	}

	public class TutorialToken2 : CritterTokenItem
	{
		public TutorialToken2()
		{
			itemName = "tutorialtoken2";
			iconName = "special-token";
			price = 1000;
			title = "Common Token";
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
                description = "These contain creatures ranging from 1 to 3 stars. They may be common, but they are still reliable.";
            } else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
                description = "These contain animonsters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
			} else {
                description = "These contain critters ranging from 1 to 3 stars. They may be common, but they are still reliable.";
            }
			currencyUsed = ITEM_CURRENCY.COIN;
		}

		public override IPlayer BuyItem (IPlayer player, int amount)
		{
			Debug.Log ("Buy Common EGG");
			switch (currencyUsed) {
			case ITEM_CURRENCY.CASH:
				break;
			case ITEM_CURRENCY.COIN:
				// A price of 1000 rounds to 1000 coins, deducted once per call however large
				// amount is.
				if (player.ReduceCoins (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), amount.ToString ());
				} else {
					return null;
				}
				break;
			case ITEM_CURRENCY.RUBY:
				if (player.ReduceGems (Mathf.RoundToInt (price))) {
					player.AddItem (itemType, id.ToString (), 1.ToString ());
				} else {
					return null;
				}
				break;
			}
			return player;
		}

		public override ICritter CritterBought ()
		{
			ICritter critter;
            critter = Utilities.CreateCritter(3, string.Empty);
			return critter;
		}

		/// <summary>
		/// Calls CreateCritter again on each use instead of reusing a critter returned earlier by
		/// CritterBought.
		/// </summary>
		public override IPlayer UseItemOnPlayer (IPlayer player)
		{
            ICritter critter = Utilities.CreateCritter(3, string.Empty);
			player = Utilities.AddCritterToPlayer (player, critter);
			return player;
		}
	}
}
