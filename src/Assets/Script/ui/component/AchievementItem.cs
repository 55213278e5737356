/*
 * Fills one achievement row: localised name and description, up to two reward icons with quantity
 * labels, a clamped progress bar, claim-button state and category art. Clicking claim raises
 * OnClickClaimedEvent, which SetContent wires to the owning view. The row then switches to its
 * claimed look, plays one reward popup per reward in sequence and asks the view to refresh
 * storage.
 */
using UnityEngine;

namespace zalsario{
	public class AchievementItem : MonoBehaviour {
		public UILabel achievementName;
		public UILabel description;
		public UILabel reward;
		public UILabel progressText;
		public UISprite progressBar;

		public UISprite mapOverlay;
		public UISprite questCategory;
		/// <summary>
		/// Map overlay sprite names, chosen by achievement type at the end of SetContent.
		/// </summary>
		private string[] overlays = {"map-image-overlay", "map-image-overlay2", "map-image-overlay3"};
		public GameObject doneOverlay;

		public GameObject OneReward;
		public GameObject twoReward;

		public UISprite claimButton;

		public GameObject claim;
		public GameObject done;

		int maxStarCount;
		int currentStarCount;

		GameObject itemResultDisplay;
		public GameObject itemResultGO;

		UISprite[] rewardDisplay;
		public delegate void OnClickClaimed(AchievementData ad);

		public event OnClickClaimed OnClickClaimedEvent;

		AchievementData eaAchievement;
		[SerializeField]
		AchievementsView achievementsView;

		/// <summary>
		/// Subscribes the view's claim handler on each call. The row keeps ad, so a later claim
		/// reports that same object.
		/// </summary>
		public void SetContent(AchievementData ad, AchievementsView achievementsView){

			this.achievementsView = achievementsView;
			OnClickClaimedEvent += achievementsView.OnClickClaimed;
			eaAchievement = ad;
			
			// Wording depends on the corporate setting: two settings show the text unchanged, one
			// swaps the creature wording for its own term, and all others use critter.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				achievementName.text = ad.name;
				description.text = ad.description;
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				achievementName.text = ad.name.Replace("Creature","Animonster").Replace("creature","animonster");
				description.text = ad.description.Replace("a creature", "an animonster").Replace("Creature","Animonster").Replace("creature","animonster");
			}
			else
			{
				achievementName.text = ad.name.Replace("Creature", "Critter").Replace("creature","critter");
				description.text = ad.description.Replace("Creature", "Critter").Replace("creature","critter");
			}


			RewardAndQuantity[] rewards = ad.rewardQuantity;
			UILabel[] rewardQuantityLabels;

			Transform rewardsDisplay;
			// A single reward uses the one-slot layout; any other count, including zero, uses the
			// two-slot layout. Icons and labels are then taken from that container's children in
			// hierarchy order and indexed by reward position. The container must hold at least as
			// many of each as there are rewards.
			if(rewards.Length == 1){
				OneReward.SetActive(true);
				twoReward.SetActive(false);
				rewardsDisplay = OneReward.transform;
			}
			else{
				OneReward.SetActive(false);
				twoReward.SetActive(true);
				rewardsDisplay = twoReward.transform;
			}

			rewardQuantityLabels = rewardsDisplay.GetComponentsInChildren<UILabel>();
			rewardDisplay = rewardsDisplay.GetComponentsInChildren<UISprite>();

			// Reward types outside these cases leave the slot's sprite and label unchanged.
			for(int i = 0; i < rewards.Length; i++){
				switch(rewards[i].rewardType){
					case REWARD_TYPE.GOLD:
						rewardDisplay[i].spriteName = "ico_coins";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Coin";
						break;
					case REWARD_TYPE.RUBY:
						rewardDisplay[i].spriteName = "ico_ruby";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Ruby";
						break;
					case REWARD_TYPE.PIZZA:
						rewardDisplay[i].spriteName = "pizza-icon";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Pizza";
						break;
					case REWARD_TYPE.CHICKEN:
						rewardDisplay[i].spriteName = "fried-chicken";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Chicken";
						break;
					case REWARD_TYPE.ENERGY:
						rewardDisplay[i].spriteName = "ico_ap";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Energy";
						break;
					case REWARD_TYPE.CHOCOLATE_CAKE:
						rewardDisplay[i].spriteName = "choc-cake";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Chocolate Cake";
						break;
					case REWARD_TYPE.FRENCH_FRIES:
						rewardDisplay[i].spriteName = "ffries";
						rewardQuantityLabels[i].text = rewards[i].quantity + " French Fries";
						break;
					case REWARD_TYPE.MEDICINE:
						rewardDisplay[i].spriteName = "med";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Medicine";
						break;
					case REWARD_TYPE.BRAGGING_RIGHTS:
						rewardDisplay[i].spriteName = "ffries";
						rewardQuantityLabels[i].text = rewards[i].quantity + " BragRight";
						break;
					case REWARD_TYPE.ASPARAGUS:
						rewardDisplay[i].spriteName = "asparagus";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Asparagus";
						break;
					case REWARD_TYPE.COMMON_TOKEN:
						rewardDisplay[i].spriteName = "special-token";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Common Token";
						break;
					case REWARD_TYPE.RARE_TOKEN:
						rewardDisplay[i].spriteName = "rare-token";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Rare Token";
						break;
					case REWARD_TYPE.EXOTIC_TOKEN:
						rewardDisplay[i].spriteName = "unique-token";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Exotic Token";
						break;
					case REWARD_TYPE.ELIXIR:
						rewardDisplay[i].spriteName = "elixr";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Elixir";
						break;
					case REWARD_TYPE.SALMON:
						rewardDisplay[i].spriteName = "salmon";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Salmon";
						break;
					case REWARD_TYPE.PORKCHOP:
						rewardDisplay[i].spriteName = "porkchop";
						rewardQuantityLabels[i].text = rewards[i].quantity + " Porkchop";
						break;
				}
				
				// Plural rules: 3 rubies read "3 Rubies" and 2 energy "2 Energies". Asparagus
				// never changes, and other types gain an s above one, so 2 coins read "2 Coins"
				// while 1 stays singular.
				if(rewards[i].rewardType == REWARD_TYPE.RUBY && rewards[i].quantity > 1){
					rewardQuantityLabels[i].text = rewardQuantityLabels[i].text.Replace("Ruby", "Rubies");
				}
				else if(rewards[i].rewardType == REWARD_TYPE.ENERGY && rewards[i].quantity > 1){
					rewardQuantityLabels[i].text = rewardQuantityLabels[i].text.Replace("Energy", "Energies");
				}
				else if(rewards[i].rewardType == REWARD_TYPE.ASPARAGUS)
				{
					//not plural
				}
				else{
					if(rewards[i].quantity > 1){
						rewardQuantityLabels[i].text += "s";
					}
				}

				// Claimed rows show the done overlay.
				if(ad.GetIsClaimed()){
					doneOverlay.SetActive(true);
				}
			}

			// Progress over the maximum is clamped: 13 of 10 shows "10/10" with a full bar.
			float currentProgress = ad.questProgress;
			float maxProgress = ad.maxQuestProgress;
			if(currentProgress > maxProgress) {
				currentProgress = maxProgress;
			}

			progressText.text = currentProgress.ToString() + "/" + maxProgress.ToString();
			progressBar.fillAmount = currentProgress/maxProgress;
			
			// Unfinished rows hide the button. Finished rows show either a disabled claimed button
			// or the claim marker.
			if(!ad.isDOne){
				claimButton.gameObject.SetActive(false);
			}
			else{
				if(ad.isClaimed){
					claimButton.spriteName =  "claimed-button";
					claimButton.GetComponent<Collider>().enabled = false;
					done.SetActive(true);
				}
				else{
					claimButton.spriteName =  "claim-button";
					claim.SetActive(true);
				}
			}

			switch(ad.achievementType){
				case ACHIEVEMENT_TYPE.CRITTER:
					questCategory.spriteName = "critter-achievement";
					mapOverlay.spriteName = overlays[1];
					break;
				case ACHIEVEMENT_TYPE.SOCIAL:
					questCategory.spriteName = "social-achievement";
					mapOverlay.spriteName = overlays[2];
					break;
				case ACHIEVEMENT_TYPE.TRAINER:
					questCategory.spriteName = "player-achievement";
					mapOverlay.spriteName = overlays[0];
					break;
			}
		}

		/// <summary>
		/// Only an unclaimed row raises the event, marks itself claimed and plays the reward
		/// popups. The storage refresh is dispatched in every case.
		/// </summary>
		public void ClickedClaim()
		{
			if(!eaAchievement.isClaimed){
				if(OnClickClaimedEvent.GetInvocationList().Length > 0){
					OnClickClaimedEvent(eaAchievement);
				}
				AfterClaiming();
				ShowFirstReward(0);
			}
			achievementsView.refreshStorageSignal.Dispatch();
		}

		/// <summary>
		/// Shows the reward at resultIndex in a popup placed at the scene root. If more rewards
		/// follow, it chains ShowSecondReward to the end of the animation; otherwise it chains
		/// OnEndAnim. With two rewards, index 0 chains to index 1, which then ends with OnEndAnim.
		/// </summary>
		void ShowFirstReward(int resultIndex){
			itemResultDisplay = Instantiate(itemResultGO);
			itemResultDisplay.transform.parent = null;
			ItemResult itemResultScript = itemResultDisplay.GetComponent<ItemResult>();

			itemResultScript.itemSprite.spriteName = rewardDisplay[resultIndex].spriteName;

			if(resultIndex < eaAchievement.rewardQuantity.Length - 1){
				itemResultScript.animationEnd.OnAnimEnd += ShowSecondReward;
			}
			else{
				itemResultScript.animationEnd.OnAnimEnd += OnEndAnim;
			}
		}

		/// <summary>
		/// Removes the first popup before showing the reward at index 1, so only one popup exists
		/// at a time.
		/// </summary>
		void ShowSecondReward(){
			if(itemResultDisplay != null){
				Destroy(itemResultDisplay);
			}
			ShowFirstReward(1);
		}

		void OnEndAnim(){
			if(itemResultDisplay != null){
				Destroy(itemResultDisplay);
			}
		}

		/// <summary>
		/// Gives the row its claimed look without waiting on the view. The collider is disabled so
		/// the button cannot be clicked again.
		/// </summary>
		void AfterClaiming(){
			claimButton.spriteName =  "claimed-button";
			claimButton.GetComponent<Collider>().enabled = false;
			done.SetActive(true);
			doneOverlay.SetActive(true);
			claim.SetActive(false);
		}
	}
}
