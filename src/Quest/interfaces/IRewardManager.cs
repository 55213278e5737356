/*
 * Contract for a reward system that reports its type and stores the reward chosen for the day.
 */
namespace zalsario
{
	public interface IRewardManager
	{
		void ProcessRewardSystem();
		RewardManagerConstants.REWARD_MANAGER_TYPE GetRewardingSystemType();

		int GetChosenRewardForTheDay();
		void SetChosenForTheDay(int rewardPrize);
	}

}
