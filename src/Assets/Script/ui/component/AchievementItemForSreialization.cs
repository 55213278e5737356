/*
 * Holds saved achievement state as three parallel arrays indexed like the manager's list.
 * CopyFromPlayerAchievementManager fills them by index from the manager, and ValidateAchievements
 * resizes them before the manager reads them back.
 */
using UnityEngine;

namespace zalsario
{
	public class AchievementItemForSreialization{
		public float[] questProgress;
		public bool[] isDOne;
		public bool[] isClaimed;

		public string playerName;

		public AchievementItemForSreialization(){
			questProgress = new float[0];
			isDOne = new bool[0];
			isClaimed = new bool[0];
		}
		
		public void CopyFromPlayerAchievementManager(IPlayeraAchievementsManager apm){
			questProgress = new float[apm.GetAchievementCount()];
			isDOne = new bool[apm.GetAchievementCount()];
			isClaimed = new bool[apm.GetAchievementCount()];

			for(int i = 0;i < apm.GetAchievementCount() ;i++){
				questProgress[i] = apm.GetAchievementPerIndex(i).GetCurrentProgress();
				isDOne[i] = apm.GetAchievementPerIndex(i).isDOne;
				isClaimed[i] = apm.GetAchievementPerIndex(i).isClaimed;
			}
		}
	}
}
