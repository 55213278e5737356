/*
 * Draws the day's reward index by weighted chance and keeps the last result for GetChosenIndex.
 */
using UnityEngine;

namespace zalsario
{
	public class ProbabilityComputationManager : IProbabilityComputationManager
	{
		public int currentChosenIndex=0;
		public ProbabilityComputationManager ()
		{
		
		}
		public void StartComputation ()
		{
			Debug.Log ("Start Computation of probable reward base on percentage drop");
			GetProbableItems();
		}
		
		/// <summary>
		/// Walks the cumulative percentages until the random draw in 0–100 falls inside a span. For
		/// example, a draw of 28 passes 16 and 26 and lands in the span ending at 30, giving index
		/// 2. If no span holds the draw, index 0 is kept.
		/// </summary>
		public int GetProbableItems ()
		{
			//Pick a span if the random value is on that span thats the reward..
			float[] reward_base= RewardManagerConstants.percentageRate;

			int chosenReward = 0;


			float currenRewardPicker = UnityEngine.Random.Range (0.0f,100.0f);
			Debug.Log (currenRewardPicker+" <----- reward item");

			float currentTotal = 0.0f;
			for(int i=0;i<reward_base.Length;i++)
			{
				currentTotal+=reward_base[i];
				if(currenRewardPicker<=currentTotal)
				{
					chosenReward =i;
					break;
				}
			}

			currentChosenIndex=chosenReward;
			return chosenReward;
		}
		
		public int GetProbableItems (float[] arrayOfPercentage)
		{
			return -1;
		}
		
		public int GetChosenIndex ()
		{
			return currentChosenIndex;
		}
		
		private bool CanWeGiveThisAsReward (float percentage)
		{
			float prob = UnityEngine.Random.Range (0.0f, 100.0f);
			if (prob >= 0.0f && prob <= percentage)
				return true;
			
			return false;
		}
		
		
		
	}
}
