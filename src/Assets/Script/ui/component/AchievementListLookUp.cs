using UnityEngine;

namespace zalsario {
	public enum ACHIEVEMENT_DEPENDENCY{GOLD, CRITTER_COUNT, CRITTER_LEVEL,ELIXIR, _3STAR, _4STAR, _5STAR, COMMON_FEED, COMMON_HABITAT, RARE_FEED,RARE_HABITAT,EPIC_FEED,EPIC_HABITAT,
		COMMON_TRAP, COMMON_NET, COMMON_BOMB, RARE_TRAP, RARE_NET, RARE_BOMB, EPIC_TRAP, EPIC_NET, EPIC_BOMB, RUBY, STORAGE, STORAGE_COUNT, OBTAIN_ALL_CRITTER,
		CRITTER_LEVEL20, PURCHASE_VAULT, PURCHASE_BARREL, PURCHASE_BAG, PURCHASE_COIN, MINE, CATCH, FRESHMAN, SOPHMORE, JUNIOR, SENIOR, SEASON_1_WINNER, SEASON_2_WINNER, SEASON_3_WINNER,
		SEASON_4_WINNER, SEASON_5_WINNER, SEASON_6_WINNER, SEASON_7_WINNER, SEASON_8_WINNER, SEASON_9_WINNER, SEASON_10_WINNER, SEASON_11_WINNER, SEASON_12_WINNER, SEASON_13_WINNER, SEASON_14_WINNER,
		SEASON_PLAYED	}
	public class AchievementListLookUp : MonoBehaviour {
		
		public AchievementData[] achievementData;

		public AchievementData[] GetAllAchievements(){
			return achievementData;
		}
		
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
