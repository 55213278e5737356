/*
 * Holds the reward catalogue as parallel arrays, all indexed by the same reward index from 0 to
 * 15. rewardItems lists REWARD_ITEMS in declaration order, and the other arrays give each index
 * its sprite, display name, drop chance, symbol name and item types. Adding or reordering a reward
 * means changing every array together.
 */
using UnityEngine;

namespace zalsario
{
	public class RewardManagerConstants
	{
		public RewardManagerConstants ()
		{
		}
		
		public static REWARD_ITEMS[] rewardItems = new REWARD_ITEMS[]{REWARD_ITEMS.COINS_100,REWARD_ITEMS.COINS_1000,	
			REWARD_ITEMS.COINS_5000,REWARD_ITEMS.COINS_10000,REWARD_ITEMS.ASPARAGUS,REWARD_ITEMS.SALMON,REWARD_ITEMS.CHICKEN,
			REWARD_ITEMS.PORK_CHOP,REWARD_ITEMS.COMMON_TOKEN,REWARD_ITEMS.RARE_TOKEN,
			REWARD_ITEMS.RUBIES_5,REWARD_ITEMS.RUBIES_10,REWARD_ITEMS.RUBIES_25,REWARD_ITEMS.RUBIES_50,REWARD_ITEMS.ENERGY_REFILL,REWARD_ITEMS.RUBIES_100};

		public static string[] spriteNames = new string[]{"c-stack","c-stack","c-stack","c-stack","asparagus","salmon","fried-chicken","porkchop","special-token","rare-token","1000_rubies","1000_rubies","1000_rubies","1000_rubies","energy-icon","1000_rubies"};
		public static string[] actualNames = new string[]{"Coins","Coins","Coins","Coins","Asparagus","Salmon","Chicken","Pork Chop","Common Token","Rare Token","Rubies","Rubies","Rubies","Rubies","Energy Refill","Rubies"};
		/// <summary>
		/// Drop chances in percent; they add up to exactly 100, which the cumulative pick relies
		/// on. For example, the first three spans end at 16, 26 and 30.
		/// </summary>
		public static float[] percentageRate = new float[]{16.0f,10.0f,4.0f,0.75f,16.0f,10.0f,6.0f,3.0f,13.0f,0.5f,10.0f,5.0f,2.0f,0.5f,3.0f,0.25f};
		/// <summary>
		/// Names the grant logic matches on: "c" adds coins and "r" adds gems.
		/// </summary>
		public static string[] symbolname = new string[]{"c","c","c","c","asparagus","salmon","chicken","porkchop","commontoken","raretoken","r","r","r","r","Energy Refill","r"};
		public static string[] itemType = new string[]{"coinitem", "coinitem", "coinitem", "coinitem", "food","food","food","food","token","token","cashitem","cashitem","cashitem","cashitem","energy","cashitem"};
		public static ITEM_TYPE[] itemTypes = new ITEM_TYPE[] {ITEM_TYPE.COIN,ITEM_TYPE.COIN,ITEM_TYPE.COIN,ITEM_TYPE.COIN,ITEM_TYPE.FOOD,ITEM_TYPE.FOOD,ITEM_TYPE.FOOD,ITEM_TYPE.FOOD,ITEM_TYPE.CRITTER,ITEM_TYPE.CRITTER,ITEM_TYPE.RUBY,ITEM_TYPE.RUBY,ITEM_TYPE.RUBY,ITEM_TYPE.RUBY,ITEM_TYPE.ENERGY,ITEM_TYPE.RUBY};
		public enum REWARD_ITEMS
		{COINS_100,COINS_1000,COINS_5000,COINS_10000,ASPARAGUS,SALMON,CHICKEN,PORK_CHOP,
			COMMON_TOKEN,RARE_TOKEN,RUBIES_5,RUBIES_10,RUBIES_25,RUBIES_50,ENERGY_REFILL,RUBIES_100}
		
		public enum REWARD_MANAGER_TYPE
		{
			FB, TWITTER, GOOGLE_PLUS
		}
		
		public enum REWARD_TYPE
		{
			FOOD, COINS, ITEMS, TOKENS
		}
	}
}
