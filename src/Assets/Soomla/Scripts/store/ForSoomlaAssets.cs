namespace Soomla.Store {

    /// <summary>
    /// This class holds the information of this game's specific assets:
    /// <see cref="VirtualGood"/>s, <see cref="VirtualCurrency"/>s,
    /// <see cref="VirtualCurrencyPack"/>s and <see cref="VirtualCategory"/>s.
    /// </summary>
	public class ForSoomlaAssets : IStoreAssets {
        /**
		 * The Virtual Currency defined in this game.
		 * The item id you need here is the one you define in the market.
		 * The same applies for the prices and the product ids below.
		 * <example>
		 * I would not use a camel case for the MarketItem's productId below, as I create the
		 * item in the market using the productId here. The other fields here could be camel-cased.
         *     new VirtualCurrency("Coin",
         *          "",
         *          "COIN"),
         *
         *     new MarketItem("com.soomla.samples.economyv0.gold",
         *           MarketItem.Consts.MANAGED_TYPE_MANAGED,
         *           0.99
         * </example>
         */
        public static VirtualCurrency RUBY_CURRENCY = new VirtualCurrency(
            "Rubies",
            "",
            "currency_ruby"
        );
        		               
        /// <summary>
        /// The currency item id of each pack must match RUBY_CURRENCY_ITEM_ID. Price = 2.25 × base
        /// rubies − 0.45, e.g. 2.25 × 20 − 0.45 = 44.55.
        /// </summary>
        public static VirtualCurrencyPack RUBY_POUCH = new VirtualCurrencyPack(
		              "Pouch of Rubies",
		              "Buy 20 Rubies", // description
		              "20_rubies", // item id
		              20, // number of currencies in the pack
		              "currency_ruby", // the currency associated with this pack
		              new PurchaseWithMarket(RUBY_POUCH_PRODUCT_ID, 44.55));

		/// <summary>
		/// The amount is 40 + 2 free = 42, at a price of 2.25 × 40 − 0.45 = 89.55. The text in the
		/// description must match the amount.
		/// </summary>
		public static VirtualCurrencyPack RUBY_BAG = new VirtualCurrencyPack(
			"Bag of Rubies",
			"Buy 40 Rubies get 2 free", // description
			"40_rubies", // item id
			42, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_BAG_PRODUCT_ID, 89.55));

		/// <summary>
		/// 100 + 10 = 110.
		/// </summary>
		public static VirtualCurrencyPack RUBY_POT = new VirtualCurrencyPack(
			"Pot of Rubies",
			"Buy 100 Rubies get 10 free", // description
			"100_rubies", // item id
			110, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_POT_PRODUCT_ID, 224.55));

		/// <summary>
		/// 200 + 26 = 226.
		/// </summary>
		public static VirtualCurrencyPack RUBY_BOX = new VirtualCurrencyPack(
			"Box of Rubies",
			"Buy 200 Rubies get 26 free", // description
			"200_rubies", // item id
			226, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_BOX_PRODUCT_ID, 449.55));

		/// <summary>
		/// 400 + 64 = 464.
		/// </summary>
		public static VirtualCurrencyPack RUBY_SACK = new VirtualCurrencyPack(
			"Sack of Rubies",
			"Buy 400 Rubies get 64 free", // description
			"400_rubies", // item id
			464, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_SACK_PRODUCT_ID, 899.55));

		/// <summary>
		/// 1000 + 184 = 1184. Price: 2.25 × 1000 − 0.45 = 2249.55.
		/// </summary>
		public static VirtualCurrencyPack RUBY_CHEST = new VirtualCurrencyPack(
			"Chest of Rubies",
			"Buy 1000 Rubies get 184 free", // description
			"1000_rubies", // item id
			1184, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_CHEST_PRODUCT_ID, 2249.55));

		/// <summary>
		/// 2000 + 427 = 2427.
		/// </summary>
		public static VirtualCurrencyPack RUBY_CART = new VirtualCurrencyPack(
			"Cart of Rubies",
			"Buy 2000 Rubies get 427 free", // description
			"2000_rubies", // item id
			2427, // number of currencies in the pack
			"currency_ruby", // the currency associated with this pack
			new PurchaseWithMarket(RUBY_CART_PRODUCT_ID, 4499.55));

        /**
		 * The Currency Packs defined in this game.
		 * The item id you need here is the one you define in the market.
		 * The same police applies for the virtual currency price and product id.
		 */
		public const string RUBY_CURRENCY_ITEM_ID = "currency_ruby";

        // 20 Pack
        public const string RUBY_POUCH_PRODUCT_ID = "20_pack";
        // 40 Pack
        public const string RUBY_BAG_PRODUCT_ID = "40_pack";
        // 100 Pack
        public const string RUBY_POT_PRODUCT_ID = "100_pack";
        // 200 Pack
        public const string RUBY_BOX_PRODUCT_ID = "200_pack";
        // 400 Pack
        public const string RUBY_SACK_PRODUCT_ID = "400_pack";
        // 1000 Pack
        public const string RUBY_CHEST_PRODUCT_ID = "1000_pack";
        // 2000 Pack
        public const string RUBY_CART_PRODUCT_ID = "2000_pack";
        /**
		 * The Non-Consumable Virtual Goods defined in this game.
		 * The item id you need here is the one you define in the market.
		 * The same police applies for the virtual currency price and product id.
		 */
        //No Ads
        public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";

		/** The categories of virtual goods defined in this game **/

		public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
			"General", new System.Collections.Generic.List<string>(new string[]{
				"20_pack","40_pack","100_pack","200_pack","400_pack","1000_pack","2000_pack"})
		);

		// No Ads
		public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"No Ads", // name
			"No More Ads!", // description
			"no_ads", // item id
			new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 0.99))
        ;

		/// <summary>
		/// Always returns 0, even when the pack definitions above change.
		/// </summary>
		public int GetVersion() {
			return 0;
		}

		public VirtualCurrency[] GetCurrencies() {
            return new VirtualCurrency[]{RUBY_CURRENCY};
		}

		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{};
		}

		/// <summary>
		/// Every call returns a new array. The packs are listed from smallest to largest, and the
		/// product ids they use are constants, so declaring those constants below the packs does
		/// not affect their values.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{RUBY_POUCH, RUBY_BAG, RUBY_POT, RUBY_BOX, RUBY_SACK, RUBY_CHEST, RUBY_CART};
		}

		public VirtualCategory[] GetCategories() {
            return new VirtualCategory[]{GENERAL_CATEGORY};
		}
	}
}
