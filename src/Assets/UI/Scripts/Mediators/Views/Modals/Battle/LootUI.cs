using UnityEngine;


namespace zalsario
{
	public class LootUI : MonoBehaviour 
	{
		/// <summary>
		/// Hold reference to the scrollView prefab
		/// </summary>
		public GameObject lootRewardsGO;		//This is the scrollView to have when there's an item rewarded

		public GameObject lootRewardsTelnotixGO;

		/// <summary>
		/// Hold the UIGrid table object for us to reposition when loading more assets
		/// </summary>
		public UIGrid lootRewardsGrid;

		/// <summary>
		/// Hold reference to the UIGrid table object for us to reposition when loading critter pics
		/// </summary>
		public UIGrid critterPicsGrid;

		/// <summary>
		/// Displays Coins earned
		/// </summary>
		public UILabel coinsEarned;

		/// <summary>
		/// Displays Rubies earned
		/// </summary>
		public UILabel rubiesEarned;

		/// <summary>
		/// Initialize critter pictures for the reward screen.
		/// </summary>
		/// <param name="rewardsManager">Rewards manager.</param>
		public void InitCritterPics(IBattleRewardsManagerNew rewardsManager)
		{

			if(critterPicsGrid == null)
			{
				return;
			}

			for(int i=0; i< rewardsManager.critterRoster.Length; i++)
			{
				//Create the avatar prefab
				ICritter critter = rewardsManager.critterRoster[i];
				ICritterTypeLookup lookup = CritterLookup.CritterReference(critter.type);

				GameObject avatarClone = (GameObject)Instantiate(Resources.Load("SmallCritterAvatar"));
				avatarClone.transform.parent = critterPicsGrid.transform;
				avatarClone.transform.localScale = Vector3.one;
				avatarClone.transform.localPosition = new Vector3(i, 0f, 0f);
				avatarClone.name = lookup.type;
				CritterAvatar avatar = avatarClone.GetComponent<CritterAvatar>();
				avatar.SetAvatar(lookup.urlIcon, "1", false, null);

				Utilities.SetGOLayerRecursively(avatarClone.transform, LayerMask.NameToLayer("ui"));

				critterPicsGrid.Reposition();
			}
		}
			
		/// <summary>
		/// Initializes coin rewards.
		/// </summary>
		/// <param name="qty">Qty.</param>
		public void InitCoinRewards(int qty)
		{
			if(coinsEarned != null)
			{
				coinsEarned.text = qty.ToString();
			}
			else
			{		
				IItems coin = new CoinItem();

				coin.iconName = "ico_coins";
				coin.title = "Coins";
				coin.description = string.Empty;

				InitRewardScrollViewItem(coin, qty);
			}
		}


		/// <summary>
		/// Initializes ruby rewards
		/// </summary>
		/// <param name="qty">Qty.</param>
		public void InitRubyRewards(int qty)
		{
			if(rubiesEarned != null)
			{
				rubiesEarned.text = qty.ToString();
			}
			else
			{
				IItems ruby = new Ruby();

				ruby.iconName = "ico_ruby";
				ruby.title = "Rubies";
				ruby.description = string.Empty;

				InitRewardScrollViewItem(ruby, qty);
			}
		}

		/// <summary>
		/// Inits the food rewards.
		/// </summary>
		/// <param name="food">Food.</param>
		/// <param name="qty">Qty.</param>
		public void InitFoodRewards(IItems food, int qty)
		{
			if(qty == 0)
				return;
			
			InitRewardScrollViewItem(food, qty);
		}

		/// <summary>
		/// Adds a reward to the rewards scroll view.
		/// </summary>
		/// <param name="newItem">New item.</param>
		/// <param name="qty">Qty.</param>
		private void InitRewardScrollViewItem(IItems newItem, int qty)
		{
			GameObject LootRewards = null;
			
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				LootRewards = Instantiate(lootRewardsTelnotixGO) as GameObject;
				LootRewards.transform.parent = lootRewardsGrid.transform;
			}
			else 
			{
				LootRewards = Instantiate(lootRewardsGO) as GameObject;
				LootRewards.transform.parent = lootRewardsGrid.transform;
			}

			LootRewards.transform.localScale = Vector3.one;
			LootRewards.transform.position = Vector3.zero;

			//Apply to the scrollView's item information
			LootRewardsUI lootRewardsUI = LootRewards.GetComponent<LootRewardsUI>();
			lootRewardsUI.Init(newItem, qty);
			
			//Allow the grid table to reposition the items into place after each additional scroll View is added
			lootRewardsGrid.Reposition();
		}


		public void InitTokenRewards(IItems token, int rarity, int qty)
		{
			InitRewardScrollViewItem(token, qty);
		}
	}
}
