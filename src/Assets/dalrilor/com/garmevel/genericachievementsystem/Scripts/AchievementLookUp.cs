/*
 * Holds serializable achievement records and finds them by name. AchievementLookUp scans its
 * achievementData array from the start and returns data from the first record whose name matches.
 * AchievementData exposes its fields through getters, plus a setter for the claimed flag and a
 * method that copies progress state from another record.
 */
namespace zalsario
{
	[System.Serializable]
	public class RewardAndQuantity
	{
		public REWARD_TYPE rewardType;
		public int quantity;
	}
	[System.Serializable]
	public class AchievementData
	{
		public string name;
		
		public string description;
		public string rewardDescription;
		
		/// <summary>
		/// Current and target progress. isDOne is stored separately rather than derived from these
		/// two values.
		/// </summary>
		public float questProgress;
		public float maxQuestProgress;
		
		public bool isDOne;
		public bool isClaimed;
		
		public RewardAndQuantity[] rewardQuantity;
		
		public ACHIEVEMENT_TYPE achievementType;
		
		public ACHIEVEMENT_DEPENDENCY[] achievementDependency;
		
		public bool isHidden;
		
		public string GetName()
		{
			return name;
		}
		
		public string GetDescription()
		{
			return description;
		}
		
		public string GetRewardDescription()
		{
			return rewardDescription;
		}
		
		public float GetCurrentProgress()
		{
			return questProgress;
		}
		
		public float GetMaxProgress()
		{
			return maxQuestProgress;
		}
		
		public bool GetIsDone()
		{
			return isDOne;
		}
		
		public bool GetIsClaimed()
		{
			return isClaimed;
		}
		
		public ACHIEVEMENT_TYPE GetachievementType()
		{
			return achievementType;
		}
		
		public bool GetIsHidden()
		{
			return isHidden;
		}
		
		public void SetIsClaimed(bool val)
		{
			isClaimed = val;
		}
		
		/// <summary>
		/// Copies only the two progress values and the done and claimed flags. The name, texts,
		/// rewards, type, dependencies and hidden flag stay as they are.
		/// </summary>
		public void CopyAchievement(AchievementData ad)
		{
			questProgress = ad.questProgress;
			maxQuestProgress = ad.maxQuestProgress;
			isDOne = ad.isDOne;
			isClaimed = ad.isClaimed;
		}
		
		
		
	}
	
	public class AchievementLookUp : IAchievementLookUp
	{
		
		/// <summary>
		/// Must be assigned before any lookup. When names repeat, the earliest entry wins.
		/// </summary>
		public AchievementData[] achievementData;		
		
		public AchievementData GetAchievement(string name)
		{
			for(int i=0; i<achievementData.Length;i++)
			{
				if(achievementData[i].name == name)
				{
					return achievementData[i];
				}
			}
			// A missing name gives null here and from GetRewardList, -1 from GetMaxProgress, and
			// the literal string "null" from the two text getters, so each caller must check for
			// its own sentinel.
			return null;
		}
		
		public float GetMaxProgress(string name)
		{
			for(int i=0; i<achievementData.Length;i++)
			{
				if(achievementData[i].name == name)
				{
					return achievementData[i].maxQuestProgress;
				}
			}
			return -1;
		}
		
		public string GetRewardDescription(string name)
		{
			for(int i=0; i<achievementData.Length;i++)
			{
				if(achievementData[i].name == name)
				{
					return achievementData[i].rewardDescription;
				}
			}
			return "null";
		}
		
		public string GetDescription(string name)
		{
			for(int i=0; i<achievementData.Length;i++)
			{
				if(achievementData[i].name == name)
				{
					return achievementData[i].description;
				}
			}
			return "null";
		}
		
		public RewardAndQuantity[] GetRewardList(string name)
		{
			for(int i=0; i<achievementData.Length;i++)
			{
				if(achievementData[i].name == name)
				{
					return achievementData[i].rewardQuantity;
				}
			}
			return null;
		}
	}
}
