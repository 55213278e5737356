/*
 * Applies a battle's rewards to the player and records per-critter experience data for the rewards
 * screen. Init stores the battle objects and picks the player's roster by side. Unless the
 * corporate setting is TELNOTIX or MIRIZO, it works out one experience gain shared by every
 * critter, caps existing experience and raises hunger and stress. It then applies experience,
 * coins, rubies, items, tokens and event items, in that order. Subscribers hear about new skills
 * and level-ups through the two events.
 */
using System;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class BattleRewardsManagerNew : IBattleRewardsManagerNew
	{
		public event CritterGainedSkillEvent OnCritterGainedSkill;
		public event OnLevelUpCritter onLevelup;
		public IPlayer player { get; set; }
		public bool isPlayerWon { get; set; }
		public IBattleManager battleManager { get; set; }
		public IBattleAssetManager assetManager { get; set; }
		public IBattleConfig battleConfig { get; set; }
		/// <summary>
		/// These arrays are indexed like critterRoster; the experience and level arrays are
		/// allocated only outside TELNOTIX and MIRIZO.
		/// </summary>
		public float[] expGainPerCritter { get; set; }
		public float[] tempLastStartExp { get; set; }
		public ICritter[] critterRoster { get; set; }
		public string[] critterViewDataCritterType { get; set; }
		public int[] critterViewDataLevel { get; set; }
		public float[] critterViewDataStartExp { get; set; }
		public float[] critterViewDataEndExp { get; set; }
		[Inject]
		public IGameEventManager gameEventManager{get; set;}

		public string[] critterViewDataName { get; set; }

		public void Init(bool isWon, IBattleManager battleManager, IBattleConfig battleConfig, IBattleAssetManager assetManager, IPlayer player) {
			isPlayerWon = isWon;
			this.battleManager = battleManager;
			this.assetManager = assetManager;
			this.battleConfig = battleConfig;
			this.player = player;

			// Without a player critter nothing is awarded, not even coins.
			if (battleConfig.BattleInvolvesPlayerCritter()) {
				// The left side maps to roster 0 and the right side to roster 1.
				int pCritterTeam = (battleConfig.isPlayerOnLeftSide ? 0 : 1);
				critterRoster = this.battleConfig.crittersRoster [pCritterTeam];
				critterViewDataCritterType = new string[critterRoster.Length];
				critterViewDataName = new string[critterRoster.Length];

				// UpdateCritterRewards runs under the same condition, so it always finds these
				// arrays allocated.
				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					expGainPerCritter = new float[critterRoster.Length];
					tempLastStartExp = new float[critterRoster.Length];
					critterViewDataLevel = new int[critterRoster.Length];
					critterViewDataStartExp = new float[critterRoster.Length];
					critterViewDataEndExp = new float[critterRoster.Length];

					int nonVillainRosterCount = 0;
					expGainPerCritter = new float[battleConfig.crittersRoster [pCritterTeam].Length];
					for (int i = 0; i < battleConfig.crittersRoster[pCritterTeam].Length; i++) {
						nonVillainRosterCount++;
						expGainPerCritter[i] = 0;
					}
	
					// With rewards.exp = 100, a win starts from 100 and a loss from 50. A random
					// factor of 4.2 then adds RoundToInt(100 * 4.2 / 100) = 4, giving 104. The
					// float Range spans -10 to 11 percent, inclusive.
					int expGain = 0;
					if (nonVillainRosterCount > 0) {
						if (isPlayerWon) {
							expGain = this.battleConfig.rewards.exp;
						} else {
							expGain = Mathf.RoundToInt(this.battleConfig.rewards.exp / 2f);
						}
						expGain += Mathf.RoundToInt((expGain * UnityEngine.Random.Range(-10f, 11f)) / 100f);
					}

					for (int i = 0; i < critterRoster.Length; i++) {
						// Stored experience is clamped to the type's maximum before any gain is
						// added.
						critterRoster[i].experience = Mathf.Min(critterRoster[i].experience, CritterLookup.GetMaxExpOfCritterType(critterRoster[i].type));

						// update critter's hunger and stress levels
						critterRoster[i].IncreaseHunger(UnityEngine.Random.Range(3,8));
						// Integer Random.Range excludes its upper bound, so hunger rises by 3 to 7
						// and stress by 0 to 9.
						critterRoster[i].IncreaseStress(UnityEngine.Random.Range(0,10));
						expGainPerCritter[i] = expGain;
					}
				}

				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					UpdateCritterRewards ();
				}
				// Each of these does nothing on a loss, so a loss changes only experience and
				// critter condition.
				UpdateNextCoinRewards ();
				UpdateNextRubyRewards ();
				UpdateItemRewards ();
				UpdateNextTokenRewards ();
				UpdateEventReward ();
			}
		}
		
		private void UpdateCritterRewards() {

			ICritterSkillLookup skillsLookup = new CritterSkillLookup ();;
			for (int i = 0; i < critterRoster.Length; i++) {

				ICritterTypeLookup ctl = CritterLookup.CritterReference (critterRoster [i].type);

				// transfer experience relevant data into critterView's experience data container
				critterViewDataCritterType [i] = critterRoster [i].type;
				// Start level and start experience are read before the gain is applied.
				critterViewDataLevel [i] = CritterLookup.GetCritterLevel (critterViewDataCritterType [i], critterRoster [i].experience);
				critterViewDataStartExp [i] = critterRoster [i].experience;
				// increase experience
				critterRoster [i].experience = GetCritterExpAfterGain (critterRoster [i], expGainPerCritter [i]);
				critterViewDataEndExp [i] = critterRoster [i].experience;

				critterViewDataName [i] = critterRoster [i].name;
	
				// A skill counts as gained when the lookup returns more skills at the end
				// experience than at the start. Only the last skill in the end list is reported,
				// even if several were gained.
				ICritterSkill[] startSkills = skillsLookup.GetSkills (critterViewDataCritterType [i], critterViewDataStartExp [i]);
				ICritterSkill[] endSkills = skillsLookup.GetSkills (critterViewDataCritterType [i], critterViewDataEndExp [i]);

				if (endSkills.Length > startSkills.Length && OnCritterGainedSkill != null) {
					OnCritterGainedSkill (critterRoster [i], endSkills [endSkills.Length - 1]);
				}

				int lowerLevel = CritterLookup.GetCritterLevel(critterViewDataCritterType[i], critterViewDataStartExp[i]);
				int higherLevel = CritterLookup.GetCritterLevel(critterViewDataCritterType[i], critterViewDataEndExp[i]);
				// One stat grant is made per level crossed. From level 3 to 5 the loop runs j = 3
				// and 4, granting points for 3 to 4 and 4 to 5, and raises onLevelup twice, both
				// times with 5.
				for(int j = lowerLevel; j < higherLevel; j++) {
					int statPoints = CritterLookup.GetStatPointsGainedPerRarity(ctl.typeStarRating, j, j+1);
					critterRoster[i].AddStatPointsFromLevelUp(statPoints);
					if(onLevelup != null){ onLevelup(higherLevel); }
				}

			}
			// Called once, after the whole roster is updated.
			player.ArrangeCritters ();
		}
		
		/// <summary>
		/// Adds the gain, caps it at the type's maximum, then rounds: 980 + 50 with a maximum of
		/// 1000 gives 1000.
		/// </summary>
		public float GetCritterExpAfterGain(ICritter expCritter, float expGain) {
			string cType = expCritter.type;
			return Mathf.Round(Math.Min(expCritter.experience + expGain, CritterLookup.GetMaxExpOfCritterType(cType)));
		}

		void UpdateItemRewards()
		{
			if(isPlayerWon)
			{
				for(int i = 0;i<battleConfig.rewards.items.Length;i++)
				{
					// Each items row is [id, quantity], passed as strings with item type "food".
					player.AddItem("food",battleConfig.rewards.items[i][0].ToString(),battleConfig.rewards.items[i][1].ToString());
				}
			}
		}
		
		private void UpdateNextCoinRewards() {
			if (isPlayerWon) {
				player.coins = Math.Min(player.coins + battleConfig.rewards.coins, int.MaxValue);
				player.UpdateCoinsEvent(battleConfig.rewards.coins);
			}
		}
		
		private void UpdateNextRubyRewards() {
			if (isPlayerWon) {
				player.gems = Math.Min(player.gems + battleConfig.rewards.rubies, int.MaxValue);
			}
		}
		
		private void UpdateNextNewCritterRewards() {
			if (isPlayerWon) {
				int index = battleConfig.rewards.newCritters.Length - 1;
				string type = battleConfig.rewards.newCritters [index];
				string critterType = type;
				Debug.LogWarning ("Creating critter type " + critterType.ToString ());
				player.AddCritter (critterType);
				battleConfig.rewards.newCritters [index] = string.Empty;
				List<string> newCritter = new List<string>(battleConfig.rewards.newCritters);
				for (int i = 0; i < newCritter.Count; i++) {
					if (newCritter [i].Equals (string.Empty)) {
						newCritter.RemoveAt (i);
					}
				}
				battleConfig.rewards.newCritters = newCritter.ToArray ();
			}

		}
		
		/// <summary>
		/// Each token id grants one "token" item, so a repeated id grants another.
		/// </summary>
		private void UpdateNextTokenRewards(){
			if(isPlayerWon){
				for (int i = 0; i < battleConfig.rewards.critterTokens.Length; i++) {
					int critterID = battleConfig.rewards.critterTokens[i];
					player.AddItem ("token", critterID.ToString(), "1");
					Debug.Log ("CRITTER TOKENS: " + battleConfig.rewards.critterTokens[i]);
				}
			}
		}
		
		/// <summary>
		/// On a win with events enabled, eventItems are granted once for each matching active
		/// event, so two matching events grant the list twice. Boss events need an exact region and
		/// stage from battleConfig. Collect events need the region in their list and a stage that
		/// equals the current one or is -1.
		/// </summary>
		void UpdateEventReward()
		{
			if(isPlayerWon)
			{
				if(GameEventManager.isEventsEnabled)
				{
					//Boss Battle events
					IModelGameEvent[] activeEvents = gameEventManager.GetActiveGameEvent("Boss_Battle");
					for(int i = 0;i < activeEvents.Length;i++)
					{
						IModelGameEvent ge = activeEvents[i];

						if(Convert.ToInt32(ge.eventParams["region"]) == battleConfig.currentRegion && Convert.ToInt32(ge.eventParams["stage"]) == battleConfig.currentStage)
						{
							// The running server time must lie within the event's start and end
							// timestamps, both inclusive.
							if(NetworkingOnlineTicker.runningServerTime >= Convert.ToInt64(activeEvents[i].timeStampStart) && NetworkingOnlineTicker.runningServerTime <= Convert.ToInt64(activeEvents[i].timeStampEnd))
							{
								if(battleConfig.rewards.eventItems != null)
								{
									for(int j = 0; j < battleConfig.rewards.eventItems.Length;j++)
									{
										player.AddItem(battleConfig.rewards.eventItems[j][0],battleConfig.rewards.eventItems[j][1],battleConfig.rewards.eventItems[j][2]);
										Debug.Log("Item type "+battleConfig.rewards.eventItems[j][0]+" Item id "+battleConfig.rewards.eventItems[j][1]+" Item qty "+battleConfig.rewards.eventItems[j][2]);
									}
								}
							}
						}
					}

					//Collect N relics events
					IModelGameEvent[] activeEvents2 = gameEventManager.GetActiveGameEvent("collect_n_relics_at_regions");
					for(int i = 0;i < activeEvents2.Length;i++)
					{
						IModelGameEvent ge = activeEvents2[i];
						string[] region1 = ge.eventParams["region"] as string[];
						
						for(int k = 0;k < region1.Length;k++){
							if(Convert.ToInt32(region1[k]) == battleConfig.currentRegion)
							{
								if(Convert.ToInt32(ge.eventParams["stage"]) == battleConfig.currentStage || Convert.ToInt32(ge.eventParams["stage"]) == -1 )
								{
									if(NetworkingOnlineTicker.runningServerTime >= Convert.ToInt64(activeEvents2[i].timeStampStart) && NetworkingOnlineTicker.runningServerTime <= Convert.ToInt64(activeEvents2[i].timeStampEnd))
									{
										if(battleConfig.rewards.eventItems != null)
										{
											for(int j = 0; j < battleConfig.rewards.eventItems.Length;j++)
											{
												player.AddItem(battleConfig.rewards.eventItems[j][0],battleConfig.rewards.eventItems[j][1],battleConfig.rewards.eventItems[j][2]);
												Debug.Log("Item type "+battleConfig.rewards.eventItems[j][0]+" Item id "+battleConfig.rewards.eventItems[j][1]+" Item qty "+battleConfig.rewards.eventItems[j][2]);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
