/*
 * Component on the lookup prefab that holds the default achievement definitions. The manager reads
 * entries from it, and when saving copies live data into the existing entries in place.
 */
using UnityEngine;

namespace zalsario {
	public class AchievementListLookUp : MonoBehaviour {
		
		public AchievementData[] achievementData;

		public AchievementData[] GetAllAchievements(){
			return achievementData;
		}
		
		/// <summary>
		/// Copies only as many entries as newData holds, so newData must not be longer than
		/// achievementData.
		/// </summary>
		public void SetAllAchievementData(AchievementData[] newData){
			for(int i = 0; i < newData.Length; i++){
				achievementData[i].CopyAchievement(newData[i]);
			}
		}

		void OnApplicationQuit(){
		}

		void OnApplicationPause(bool pauseStatus){
		}
		
		public AchievementData GetAchievementPerIndex(int x){
			if(achievementData != null && x < achievementData.Length){
				return achievementData[x];
			}
			return null;
		}
	}
}
