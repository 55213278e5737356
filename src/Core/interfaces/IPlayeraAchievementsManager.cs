/*
 * Contract for an achievement manager. It loads stored achievements, tracks progress by name or by
 * dependency, counts claimable achievements, and updates them online. Listeners subscribe to
 * onUpdate, and newAchievementsFinishedCallback is a settable action. Run receives the player,
 * game settings and networking objects it works against.
 */
using UnityEngine;
using System;

namespace zalsario
{
	public delegate void OnUpdateAchievements();
	
	public interface IPlayeraAchievementsManager
	{
		event OnUpdateAchievements onUpdate;
		Action newAchievementsFinishedCallback 			{ get; set; }

		void LogAllAchievementsAndStates();
		void SetAchievement(AchievementData[] ad);
		void SetAchievement(AchievementItemForSreialization ad);
		AchievementData[] GetAllAchievementData();
		AchievementData GetAchievementPerIndex(int x);
		int GetAchievementCount();
		void SetPlayerName(string newName);
		void UpdateAchievement(string name, int questProgress);
		void UpdateAchievement(string name, bool isClaimed);
		void Run(IPlayer p, IGameSettingsModel i, INetworking n);
		GameObject GetInstantiatedObject();
		bool IsDoneLoadingAchievements();
		int GetNumberOfClaimableAchievements();
		void LoadAchievementsStorage();
		void SetInitialAchievementsStorage();
		void UpdateAchievementsOnline();
		/// <summary>
		/// Callers that pass only a dependency get value 1 and setExactValue false.
		/// </summary>
		void UpdateProgressBassOndependency(
			ACHIEVEMENT_DEPENDENCY dependency, 
			int value = 1, bool setExactValue = false
		);

		/// <summary>
		/// Attaches a battle rewards manager; UnsetBattleRewardsManager detaches it.
		/// </summary>
		void SetBattleRewardsManager(IBattleRewardsManagerNew brm);
		void UnsetBattleRewardsManager();

		bool GotDoneOnFirstRun();

		bool IsNeedToUpdateDatabase();
		bool IsUpdatingDatabase();

		void ValidateAchievements(AchievementItemForSreialization playerAchievementTable);
	}

	public delegate void OnLevelUpCritter(int level);
}
