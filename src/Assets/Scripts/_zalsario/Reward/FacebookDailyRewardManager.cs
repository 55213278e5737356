/*
 * Reward manager of type FB that only logs when it processes rewards. It keeps a reward index for
 * the day, which starts at 0 and changes only through SetChosenForTheDay.
 */
using UnityEngine;

namespace zalsario
{
	public class FacebookDailyRewardManager :IRewardManager
	{
		int chosenRewardForTheDay=0;
		public FacebookDailyRewardManager ()
		{
			rewardType=RewardManagerConstants.REWARD_MANAGER_TYPE.FB;
		}
		private RewardManagerConstants.REWARD_MANAGER_TYPE rewardType;
		
		public RewardManagerConstants.REWARD_MANAGER_TYPE GetRewardingSystemType (){ return rewardType;}
		
		public void ProcessRewardSystem (){
			Debug.Log ("FB Reward");
		}

		public int GetChosenRewardForTheDay(){ 
			return chosenRewardForTheDay; 
		}

		public void SetChosenForTheDay(int rewardPrize){
			chosenRewardForTheDay=rewardPrize;
		}
	}
}
