/*
 * Tracks the player's achievement list, advances it from player events and keeps it in step with
 * the network store. Run picks and instantiates a lookup prefab that holds the default achievement
 * definitions, hooks player events, then either loads stored progress or seeds the defaults and
 * uploads them. Player events funnel into UpdateProgressBassOndependency, which advances every
 * achievement tied to the event's dependency, counts newly claimable ones and saves. Saving goes
 * through SaveAchievements, which copies the live array into the prefab's lookup, rebuilds the
 * live array from it and pushes it online. The isNotUpdatedOnDB flag and
 * countOfClaimableAchievements are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.impl;
using AssemblyCSharp;

namespace zalsario{
	public class PlayeraAchievementsManager : IPlayeraAchievementsManager{
		public event OnUpdateAchievements onUpdate;
		/// <summary>
		/// Live achievement state. Either SetAchievement overload replaces it wholesale, and it is
		/// indexed in the same order as the lookup prefab's list.
		/// </summary>
		public AchievementData[] achievements;
		public string playerName;
		protected static readonly string CONST_STRING_CLONE = "(Clone)";
		private string CONST_STRING_ACHIEVEMENTLOOKUPPREFAB = "AchievementLookUpPrefab";
		private GameObject instantiatedPrefab;

		private INetworking networking;
		private IPlayer player;
		private bool doneLoadingAchievements;
		/// <summary>
		/// Counts achievements that are done, unclaimed and enabled. SetAchievement rebuilds it
		/// from scratch, and it is adjusted step by step when progress completes or a claim is
		/// made.
		/// </summary>
		private int countOfClaimableAchievements;
		private IGameSettingsModel gameSettings;
		/// <summary>
		/// Set whenever local progress changes, and cleared only when an online update reports back
		/// in OnFinishUpdatingAchievements.
		/// </summary>
		bool isNotUpdatedOnDB;
		IBattleRewardsManagerNew battleRewardsManager;
		/// <summary>
		/// Guards Run so that only its first call instantiates the prefab, hooks events and loads
		/// storage.
		/// </summary>
		bool doneRunningOnStart;
		bool isUpdatingDB;

		[Inject]
		public StartMainMenuSignal startMainMenuSignal{get;set;}

		[Inject]
		public IGameEventMetricsManager metricsManager{get;set;}

		/// <summary>
		/// One-shot hook run when the initial load or upload finishes. It is cleared after firing,
		/// so it runs once for each assignment.
		/// </summary>
		public Action newAchievementsFinishedCallback{get;set;}

		/// <summary>
		/// The three references are refreshed on every call, even after the first run, so later
		/// calls only swap the collaborators.
		/// </summary>
		public void Run (IPlayer p, IGameSettingsModel i, INetworking n){
			player = p;
			gameSettings = i;
			networking = n;
			if(doneRunningOnStart){
				return;
			}
			// The prefab resource name depends on the corporate setting; other settings keep the
			// default name.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				CONST_STRING_ACHIEVEMENTLOOKUPPREFAB = "AchievementLookUpPrefabTelnotix";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				CONST_STRING_ACHIEVEMENTLOOKUPPREFAB = "AchievementLookUpPrefabMirizo";
			}

			// Unity appends the clone suffix to instantiated objects, so this finds an earlier
			// instance and skips loading a second copy.
			if(GameObject.Find(CONST_STRING_ACHIEVEMENTLOOKUPPREFAB+CONST_STRING_CLONE) == null){
				instantiatedPrefab = GameObject.Instantiate(Resources.Load(CONST_STRING_ACHIEVEMENTLOOKUPPREFAB)) as GameObject;
			}

			SetPlayerAchievementEvents();


			doneRunningOnStart = true;
			isUpdatingDB = false;

			// With the tutorial finished, progress is fetched from the network. Before that, the
			// prefab's defaults become the player's state and are uploaded.
			if(gameSettings.isTutorialFinished){
				LoadAchievementsStorage();
			}else{
				SetInitialAchievementsStorage();
			}
		}

		/// <summary>
		/// Subscribes only while connected. When offline, player events do not move achievement
		/// progress at all.
		/// </summary>
		void SetPlayerAchievementEvents(){
			if(!networking.isConnected){
				return;
			}

			player.onIncreaseCoins += OnIncreaseCoins;
			player.onAddCritter += OnIncreaseCritter;
			player.onUnlockStarCritter += OnUnlockCritterBaseOnRarity;
			player.onIncreaseStorageItems += OnIncreaseStorageItems;
			player.onCheckAllCritter += OnCheckIfAllCritterUnlock;
			player.onReach10CritterLevel20 += OnReach10CritterLevel20;
			player.onCheckMaxLevelCritter += OnCheckMaxCritterLevel;
		}

		/// <summary>
		/// Adds questProgress to every entry with a matching name. An entry is marked done only
		/// when the sum lands exactly on the maximum: 9 + 1 with a max of 10 completes, while 10 +
		/// 1 does not fire again. It does not save online itself; isNotUpdatedOnDB records the
		/// pending change.
		/// </summary>
		public void UpdateAchievement(string name, int questProgress){
			for(int i = 0; i < achievements.Length; i++){
				if(achievements[i].name == name){
					achievements[i].questProgress += questProgress;
					if(achievements[i].questProgress == achievements[i].maxQuestProgress){
						achievements[i].isDOne = true;

						// For one corporate setting, completion is also sent as a metrics event
						// naming the achievement.
						if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
						{
							Dictionary<string, string> dictionaryParameters = new Dictionary<string, string>();
							dictionaryParameters.Add("achievementDone", achievements[i].name);

							metricsManager.OmniataTrackEvent("Achievement", dictionaryParameters, player);
						}

						// Only achievements that Utilities reports as enabled count toward the
						// claimable total.
						if(Utilities.IsAchievementEnabled(achievements[i].name))
						{
							countOfClaimableAchievements++;
						}

						isNotUpdatedOnDB = true;
					}
				}
			}
		}

		/// <summary>
		/// Sets both isClaimed and isDOne to the given flag on matching entries and fills their
		/// progress to the maximum. It then lowers the claimable count for enabled entries and
		/// saves everything online. Passing false clears both flags but still decrements the count.
		/// </summary>
		public void UpdateAchievement(string name, bool isClaimed){
			for(int i = 0; i < achievements.Length; i++){
				if(achievements[i].name == name){
					achievements[i].isClaimed = achievements[i].isDOne = isClaimed;
					achievements[i].questProgress = achievements[i].maxQuestProgress;
					if(Utilities.IsAchievementEnabled(achievements[i].name))
					{
						countOfClaimableAchievements--;
					}
					isNotUpdatedOnDB = true;
				}
			}
			UpdateAchievementsOnline();
		}

		public void LogAllAchievementsAndStates(){
			for(int i = 0; i < achievements.Length; i++){
			}
		}

		/// <summary>
		/// Builds the live array as a field-by-field copy of the given definitions, with new reward
		/// and dependency arrays. Later changes here therefore leave ad alone, except for isDOne,
		/// which is set on ad itself when its progress already reaches the maximum. The claimable
		/// count is recomputed from zero.
		/// </summary>
		public void SetAchievement(AchievementData[] ad){
			achievements = new AchievementData[ad.Length];

			countOfClaimableAchievements = 0;

			for (int i = 0; i < achievements.Length; i++) {
				if(ad[i].GetCurrentProgress() >= ad[i].GetMaxProgress()){
					ad[i].isDOne = true;
				}
				achievements[i] = new AchievementData();
				achievements[i].name = ad[i].name;
				achievements[i].description = ad[i].description;
				achievements[i].questProgress = ad[i].questProgress;
				achievements[i].maxQuestProgress = ad[i].maxQuestProgress;
				achievements[i].isDOne = ad[i].isDOne;
				achievements[i].isClaimed = ad[i].isClaimed;

				// For example, an entry at 10 of 10 that is unclaimed and enabled adds one to the
				// claimable count; a claimed one adds nothing.
				if(ad[i].isDOne && !ad[i].isClaimed && Utilities.IsAchievementEnabled(achievements[i].name))
				{ 
					countOfClaimableAchievements++;
				}

				achievements[i].rewardQuantity = new RewardAndQuantity[ad[i].rewardQuantity.Length];

				for(int j = 0; j < achievements[i].rewardQuantity.Length; j++){
					achievements[i].rewardQuantity[j] = new RewardAndQuantity();
					achievements[i].rewardQuantity[j].rewardType = ad[i].rewardQuantity[j].rewardType;
					achievements[i].rewardQuantity[j].quantity = ad[i].rewardQuantity[j].quantity;
				}
				achievements[i].achievementType = ad[i].achievementType;
				achievements[i].rewardDescription = ad[i].rewardDescription;

				achievements[i].achievementDependency = new ACHIEVEMENT_DEPENDENCY[ad[i].achievementDependency.Length];
				for(int j = 0; j < ad[i].achievementDependency.Length; j++){
					achievements[i].achievementDependency[j] = ACHIEVEMENT_DEPENDENCY.GOLD;
					achievements[i].achievementDependency[j] = ad[i].achievementDependency[j];
				}

				// These two named achievements are always flagged hidden after copying.
				if(achievements[i].name.Equals("Yuppie")){
					achievements[i].isHidden = true;
				}
				if(achievements[i].name.Equals("Is There A Problem? ")){
					achievements[i].isHidden = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the live array by pairing saved per-index progress and flags with definitions
		/// from the lookup prefab, which supplies names, maxima, rewards and dependencies. The
		/// array is sized from the lookup but filled for each saved index. The saved arrays are
		/// therefore expected to match the lookup's length, which ValidateAchievements enforces.
		/// </summary>
		public void SetAchievement(AchievementItemForSreialization ad){
			AchievementListLookUp aLookup = instantiatedPrefab.GetComponent<AchievementListLookUp>();

			achievements = new AchievementData[aLookup.GetAllAchievements().Length];

			countOfClaimableAchievements = 0;


			for (int i = 0; i < ad.questProgress.Length; i++) {
				// A saved progress at or past the definition's maximum also marks the entry done
				// in ad, for example 12 saved against a maximum of 10.
				if(ad.questProgress[i] >= aLookup.GetAchievementPerIndex(i).GetMaxProgress()){
					ad.isDOne[i] = true;
				}
				achievements[i] = new AchievementData();
				achievements[i].name = aLookup.GetAchievementPerIndex(i).GetName();
				achievements[i].description = aLookup.GetAchievementPerIndex(i).GetDescription();
				achievements[i].questProgress = ad.questProgress[i];
				achievements[i].maxQuestProgress = aLookup.GetAchievementPerIndex(i).GetMaxProgress();
				achievements[i].isDOne = ad.isDOne[i];
				achievements[i].isClaimed = ad.isClaimed[i];

				if(ad.isDOne[i] && !ad.isClaimed[i] && Utilities.IsAchievementEnabled(achievements[i].name))
				{
					countOfClaimableAchievements++;
				}


				achievements[i].rewardQuantity = new RewardAndQuantity[aLookup.GetAchievementPerIndex(i).rewardQuantity.Length];

				for(int j = 0; j < achievements[i].rewardQuantity.Length; j++){
					achievements[i].rewardQuantity[j] = new RewardAndQuantity();
					achievements[i].rewardQuantity[j].rewardType = aLookup.GetAchievementPerIndex(i).rewardQuantity[j].rewardType;
					achievements[i].rewardQuantity[j].quantity = aLookup.GetAchievementPerIndex(i).rewardQuantity[j].quantity;
				}
				achievements[i].achievementType = aLookup.GetAchievementPerIndex(i).achievementType;
				achievements[i].rewardDescription = aLookup.GetAchievementPerIndex(i).GetRewardDescription();

				achievements[i].achievementDependency = new ACHIEVEMENT_DEPENDENCY[aLookup.GetAchievementPerIndex(i).achievementDependency.Length];
				for(int j = 0; j < aLookup.GetAchievementPerIndex(i).achievementDependency.Length; j++){
					achievements[i].achievementDependency[j] = ACHIEVEMENT_DEPENDENCY.GOLD;
					achievements[i].achievementDependency[j] = aLookup.GetAchievementPerIndex(i).achievementDependency[j];
				}

				// The same two hidden flags as in the other overload.
				if(achievements[i].name.Equals("Is There A Problem? ")){
					achievements[i].isHidden = true;
				}

				if(achievements[i].name.Equals("Yuppie")){
					achievements[i].isHidden = true;
				}
			}
		}

		public AchievementData[] GetAllAchievementData(){
			return achievements;
		}
		/// <summary>
		/// An index past the end, or a missing array, returns null instead of throwing.
		/// </summary>
		public AchievementData GetAchievementPerIndex(int x){
			if(achievements != null && x < achievements.Length){
				return achievements[x];
			}
			return null;
		}
		public int GetAchievementCount(){
			return achievements.Length;
		}
		public void SetPlayerName(string newName){
			playerName = newName;
		}
		public void LoadAchievementsStorage(){
			networking.LoadPlayerAchievementsStorage(player, OnLoadAchievementsStorageFinished);
		}
		/// <summary>
		/// Installs the prefab's default definitions as the live state and uploads them. Its
		/// callback only fires the one-shot hook and does not set the loaded flag.
		/// </summary>
		public void SetInitialAchievementsStorage(){
			SetAchievement (instantiatedPrefab.GetComponent<AchievementListLookUp> ().GetAllAchievements ());
			networking.UpdatePlayerAchievements (player, OnUpdateNewAchievementsFinished);
		}
		/// <summary>
		/// Marks loading done and fires the one-shot hook, then clears it so a later completion
		/// does not repeat it. The result and data arguments are not read.
		/// </summary>
		void OnLoadAchievementsStorageFinished(string result, object data){
			doneLoadingAchievements = true;
			if(newAchievementsFinishedCallback != null){
				newAchievementsFinishedCallback();
				newAchievementsFinishedCallback = null;
			}
		}

		void OnUpdateNewAchievementsFinished(string result, object data){
			if(newAchievementsFinishedCallback != null){
				newAchievementsFinishedCallback();
				newAchievementsFinishedCallback = null;
			}
		}

		void OnFinishLoadingAchievement(){
			doneLoadingAchievements = true;
			startMainMenuSignal.Dispatch();
		}

		/// <summary>
		/// Order matters. The live data is first copied into the lookup's entries, then the live
		/// array is rebuilt from those entries (which also recounts claimable achievements), and
		/// only then is the player's record sent. The pending flags are reset only when the upload
		/// reports back.
		/// </summary>
		public void SaveAchievements(IPlayeraAchievementsManager apm)
		{
			instantiatedPrefab.GetComponent<AchievementListLookUp> ().SetAllAchievementData(apm.GetAllAchievementData());
			apm.SetAchievement (instantiatedPrefab.GetComponent<AchievementListLookUp> ().GetAllAchievements ());
			networking.UpdatePlayerAchievements (player, OnFinishUpdatingAchievements);
		}

		public GameObject GetInstantiatedObject(){
			return instantiatedPrefab;
		}

		public bool IsDoneLoadingAchievements(){
			return doneLoadingAchievements;
		}

		public int GetNumberOfClaimableAchievements()
		{
			return countOfClaimableAchievements;
		}

		public void UpdateAchievementsOnline(){
			SaveAchievements(this);
		}

		void OnFinishUpdatingAchievements(string result, object data){
			isUpdatingDB = false;
			isNotUpdatedOnDB = false;
		}

		/// <summary>
		/// Central progress path for player events. Each achievement whose dependency list contains
		/// the value advances once per matching entry, and completed ones are skipped. In exact
		/// mode the value replaces progress only if it is larger: progress 4 with value 6 gives 6,
		/// while value 3 leaves 4. Otherwise the value is added: 8 + 5 gives 13 against a max of
		/// 10, which marks it done. Listeners are notified and a save is sent after every call that
		/// gets past the two early returns.
		/// </summary>
		public void UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY dependency, int value = 1, bool setExactValue = false)
		{
			// While the daily-login popup exists, purchase-type dependencies are ignored entirely.
			if (GameObject.Find ("ui_fb_daily_login(Clone)") != null) {
				if(dependency == ACHIEVEMENT_DEPENDENCY.PURCHASE_BARREL
					|| dependency == ACHIEVEMENT_DEPENDENCY.PURCHASE_BAG
					|| dependency == ACHIEVEMENT_DEPENDENCY.PURCHASE_COIN
					|| dependency == ACHIEVEMENT_DEPENDENCY.PURCHASE_VAULT){
					return;
				}
			}

			// When offline, or before Run has supplied networking, nothing is recorded.
			if(networking == null || !networking.isConnected){
				return;
			}

			for(int i = 0; i < achievements.Length; i++){
				for(int j = 0; j < achievements[i].achievementDependency.Length; j++){
					if(achievements[i].achievementDependency[j] == dependency){
						if(achievements[i].questProgress >= achievements[i].maxQuestProgress){
							continue;
						}

						if(setExactValue){
							if(value > achievements[i].questProgress){
								achievements[i].questProgress = value;
							}else{
								continue;
							}
						}else{
							achievements[i].questProgress += value;
						}

						// Progress is not capped here, so the stored value can exceed the maximum;
						// AchievementItem clamps it for display.
						if(achievements[i].questProgress >= achievements[i].maxQuestProgress){
							achievements[i].isDOne = true;
							if(!achievements[i].isClaimed && Utilities.IsAchievementEnabled(achievements[i].name)){
								countOfClaimableAchievements++;
							}
							// Each completion here also advances the achievement named in
							// UpdateAchievementCount by one.
							UpdateAchievementCount();
						}

						isNotUpdatedOnDB = true;
					}
				}
			}

			if(onUpdate != null){
				onUpdate();
			}

			UpdateAchievementsOnline();
		}

		/// <summary>
		/// Coin gains add their amount to gold progress.
		/// </summary>
		void OnIncreaseCoins(int val){
			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.GOLD, val);
		}

		/// <summary>
		/// Storage size, critter level, total critters and the level-20 count are absolute
		/// readings, so they use exact mode. Coins, new critters and star unlocks add to progress.
		/// </summary>
		void OnIncreaseStorageItems(int count){

			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.STORAGE_COUNT, count, true);
		}

		void OnIncreaseCritter(){
			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_COUNT);
		}

		void OnCheckMaxCritterLevel(int newLevel){
			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_LEVEL, newLevel, true);
		}

		void OnCheckIfAllCritterUnlock(int critterCount){
			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.OBTAIN_ALL_CRITTER, critterCount, true);
		}

		void OnReach10CritterLevel20(int level20Count){
			UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_LEVEL20, level20Count, true);
		}

		/// <summary>
		/// Star rarities other than 3, 4 or 5 count toward no achievement.
		/// </summary>
		void OnUnlockCritterBaseOnRarity(int x){
			switch(x){
			case 3:
				UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY._3STAR, 1);
				break;
			case 4:
				UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY._4STAR, 1);
				break;
			case 5:
				UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY._5STAR,1);
				break;
			}
		}

		/// <summary>
		/// Called once per completion. Because UpdateAchievement completes only on an exact match,
		/// this counting achievement is marked done only once.
		/// </summary>
		void UpdateAchievementCount(){
			UpdateAchievement("You Already", 1);
		}

		public void SetBattleRewardsManager(IBattleRewardsManagerNew brm){
			battleRewardsManager = brm;
		}
		public void UnsetBattleRewardsManager(){
		}

		public bool GotDoneOnFirstRun()
		{
			return doneRunningOnStart;
		}

		public bool IsNeedToUpdateDatabase(){
			return isNotUpdatedOnDB;
		}

		public bool IsUpdatingDatabase(){
			return isUpdatingDB;
		}

		/// <summary>
		/// Pads or truncates the saved arrays to the lookup's length; Array.Resize fills new slots
		/// with 0 and false. SetAchievement can then index them in step with the definitions. It
		/// also sets the collector achievement's maximum on the lookup entry itself to the current
		/// number of critter references.
		/// </summary>
		public void ValidateAchievements(AchievementItemForSreialization playerAchievementTable){
			AchievementData[] achievementsTable = instantiatedPrefab.GetComponent<AchievementListLookUp>().GetAllAchievements();
			if(playerAchievementTable.isClaimed.Length != achievementsTable.Length){
				Debug.LogWarning("invalid achievements isClaimed size, must resize player achievementsstorage...");
				Array.Resize(ref playerAchievementTable.isClaimed, achievementsTable.Length);
			}
			if(playerAchievementTable.isDOne.Length != achievementsTable.Length){
				Debug.LogWarning("invalid achievements isDOne size, must resize player achievementsstorage...");
				Array.Resize(ref playerAchievementTable.isDOne, achievementsTable.Length);
			}
			if(playerAchievementTable.questProgress.Length != achievementsTable.Length){
				Debug.LogWarning("invalid achievements questProgress size, must resize player achievementsstorage...");
				Array.Resize(ref playerAchievementTable.questProgress, achievementsTable.Length);
			}

			for(int i = 0; i < achievementsTable.Length; i++){
				AchievementData table = achievementsTable[i];
				if(table.name.Equals("Creature Collector")){
					table.maxQuestProgress = CritterLookup.CritterReference().Count;
				}
			}
		}

		/// <summary>
		/// Unhooks the handlers attached in SetPlayerAchievementEvents. Removing a handler that was
		/// never added leaves a C# event unchanged.
		/// </summary>
		void OnDestroy()
		{
			if(player != null){
				player.onIncreaseCoins -= OnIncreaseCoins;
				player.onAddCritter -= OnIncreaseCritter;
				player.onUnlockStarCritter -= OnUnlockCritterBaseOnRarity;
				player.onIncreaseStorageItems -= OnIncreaseStorageItems;
				player.onCheckAllCritter -= OnCheckIfAllCritterUnlock;
				player.onReach10CritterLevel20 -= OnReach10CritterLevel20;
				player.onCheckMaxLevelCritter -= OnCheckMaxCritterLevel;
			}
		}
	}
}
