/*
 * Models one trainable critter: its identity, a Stats object for combat numbers and a
 * TrainingAttributes object for stress, hunger, sadness and life stage. Base values come from
 * per-type defaults looked up by the type string. Many mutators re-run InitCritterStats so that
 * hitpoints and level stay derived from baseHP, vit and experience. Illness is stored as an
 * ILLNESS_TYPE number; four illnesses cut one stat by 10 percent and keep the amount in illnessVal
 * so RemoveIllness can restore it. Agility and armor or protection map through fixed bands of 50
 * to cooldowns and randomized damage reduction, and two corporate settings change where HP, armor
 * and protection come from.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace zalsario {
	public class Critter : ICritter{
		/// <summary>
		/// A new critter has an empty type, so SetExperience will not look up a level until a type
		/// is set; TrainingAttributes starts as adult with 100 juvenile and 100 adult points.
		/// </summary>
		public Critter(){
			name = string.Empty;
			type = string.Empty;
			illness = 0;
			id = 0;
			illnessVal = 0;
			experience = 0f;
			stats = new Stats();
			trainingAttributes = new TrainingAttributes();
			trainedOnce = false;
			trainingSessionsBeforeMax = 0;
		}
		
		public string name{ get; set; }
		public string type{ get; set; }
		public int illness{ get; set; }
		/// <summary>
		/// Amount the current illness took from a stat; RemoveIllness adds it back, so it must stay
		/// paired with illness.
		/// </summary>
		public int illnessVal{ get; set; }
		public int id{ get; set; }
		public Stats stats { get; set; }
		public TrainingAttributes trainingAttributes { get; set; }
		public float experience { get; set; }
		public bool trainedOnce { get; set; }
		public int trainingSessionsBeforeMax {get;set;}
		
		/// <summary>
		/// Order matters: hitpoints are first recomputed from baseHP and vit, then SetExperience
		/// re-derives level from the stored experience and refreshes hitpoints again.
		/// </summary>
		public void InitCritterStats(){
			stats.InitStats();
			SetExperience (experience);
		}
		
		public void HasTrainedOnce(){
			trainedOnce = true;
		}
		//Use this function to calculate a critter's str and agi based on its stress and hunger value
		public int GetReducedStr(){
			// Every full 5 points of stress removes 1 percent of str. For example, stress 37 gives
			// floor(37/5) = 7, so str is scaled by about 0.93 and floored; Mathf.Abs returns the
			// magnitude of that result.
			return Mathf.Abs(Mathf.FloorToInt (stats.str * (1f - Mathf.FloorToInt(trainingAttributes.stress / 5f) * .01f)));
		}
		
		public int GetReducedAgi(){
			// Same rule, with hunger applied to agi; at the hunger ceiling of 100 the cut is 20
			// percent.
			return Mathf.Abs(Mathf.FloorToInt (stats.agi * (1f - Mathf.FloorToInt(trainingAttributes.hunger / 5f) * .01f)));
		}

		public float GetStressReductionPoints(){
			// Returns the fraction that GetReducedStr removes; for example, stress 37 gives 7 *
			// 0.01, about 0.07.
			return Mathf.Floor (trainingAttributes.stress/5f) * 0.01f;
		}
		
		public float GetHungerReductionPoints(){
			return Mathf.Floor (trainingAttributes.hunger/5f) * 0.01f;
		}
		
		/// <summary>
		/// Raises the adult-point ceiling but never past the type's maturity cap; for example, a
		/// ceiling of 240 plus 20 with cap 250 ends at 250.
		/// </summary>
		public void IncreaseMaxAdultStats(int incVal){
			int tempMaximum = GetMaturityCap ();
			if (stats.maxAdultPoints + incVal > tempMaximum) {
				stats.maxAdultPoints = tempMaximum;
			}
			else {
				stats.maxAdultPoints += incVal;
			}
		}
		//get the maturity/maximum of each critter type
		public int GetMaturityCap(){
			// Star ratings 1 to 4 map to 250, 350, 450 and 600; any other rating, including 5,
			// falls through to 800.
			ICritterTypeLookup tempCritter = CritterLookup.CritterReference (type);
			if (tempCritter.typeStarRating == 1) {
				return 250;
			} else if (tempCritter.typeStarRating == 2) {
				return 350;
			} else if (tempCritter.typeStarRating == 3) {
				return 450;
			} else if (tempCritter.typeStarRating == 4) {
				return 600;
			} else
				return 800;
		}
		
		public void IncreaseVit(int incVal){
			stats.vit += incVal;
		}
		
		public void IncreaseDef(int incVal){
			stats.armor += incVal;
		}
		
		public void IncreaseStr(int incVal){
			stats.str += incVal;
		}
		
		public void IncreaseIntel(int incVal){
			stats.intel += incVal;
		}

		public void IncreaseProtection(int incVal){
			stats.protection += incVal;
		}

		public void IncreaseAgi(int incVal){
			stats.agi += incVal;
		}
		
		public void IncreaseHP(int incVal){
			stats.baseHP += incVal;
		}
		
		public int GetVit(){
			return stats.vit;
		}
		public int GetStr(){
			return stats.str;
		}
		public int GetIntel(){
			return stats.intel;
		}
		public int GetAgi(){
			return stats.agi;
		}
		
		public int GetVitRating(){
			return stats.vitRating;
		}		
		public int GetStrRating(){
			return stats.strRating;
		}		
		public int GetIntelRating(){
			return stats.intelRating;
		}		
		public int GetAgiRating(){
			return stats.agiRating;
		}
		/// <summary>
		/// Recomputes hitpoints before reading them, so the value reflects the current baseHP and
		/// vit.
		/// </summary>
		public float GetHitPoints(){
			stats.UpdateHitPoints();
			return stats.hitpoints;
		}
		
		public float GetArmor(){
			return stats.armor;
		}
		
		public float GetProtection(){
			return stats.protection;
		}
		
		public float GetResistance(){
			return stats.resistance;
		}
		
		public float GetEvasion(){
			return stats.evasion;
		}
		
		public float GetCriticalChance(){
			return stats.criticalChance;
		}

		public string GetMaturity(){
			return trainingAttributes.maturity;
		}
		
		public int GetStress(){
			return trainingAttributes.stress;
		}		
		
		public int GetHunger(){
			return trainingAttributes.hunger;
		}
		
		public int GetSadness(){
			return trainingAttributes.sadness;
		}
		
		public int GetJuvenilePoints(){
			return trainingAttributes.juvenilePoints;
		}

		public int GetAdultPoints(){
			return trainingAttributes.adultPoints;
		}

		public int GetIllness(){
			return illness;
		}

		public void SetMaturity(string newVal){
			trainingAttributes.maturity = newVal;
		}
		
		public void IncreaseStress(int incVal){
			// The BADMANNERS illness doubles every stress gain before the 100 ceiling is applied.
			if (illness == (int)ILLNESS_TYPE.BADMANNERS) {
				incVal *= 2;
			}

			trainingAttributes.stress += incVal;
			
			if (trainingAttributes.stress > 100){
				trainingAttributes.stress = 100;
			}
		}
		
		public void DecreaseStress(int decVal){
			trainingAttributes.stress -= decVal;
			
			if (trainingAttributes.stress < 0){
				trainingAttributes.stress = 0;
			}
		}		
		
		/// <summary>
		/// Stress, hunger and sadness share one pattern: after each change the value is clamped to
		/// the range 0 to 100.
		/// </summary>
		public void IncreaseHunger(int incVal){
			trainingAttributes.hunger += incVal;
			
			if (trainingAttributes.hunger > 100){
				trainingAttributes.hunger = 100;
			}
		}
		
		public void DecreaseHunger(int decVal){
			trainingAttributes.hunger -= decVal;
			
			if (trainingAttributes.hunger < 0){
				trainingAttributes.hunger = 0;
			}
		}
		
		public void IncreaseSadness(int incVal){
			trainingAttributes.sadness += incVal;
			
			if (trainingAttributes.sadness > 100){
				trainingAttributes.sadness = 100;
			}
		}
		
		public void DecreaseSadness(int decVal){
			trainingAttributes.sadness -= decVal;
			
			if (trainingAttributes.sadness < 0){
				trainingAttributes.sadness = 0;
			}
		}
		
		public string DecreaseJuvenilePoints(int decVal){
			// ANXIOUS doubles the decrease; for example, 3 becomes 6, so 5 juvenile points drop to
			// -1 and the critter turns adult.
			if (illness == (int)ILLNESS_TYPE.ANXIOUS) {
				decVal *= 2;
			}

			// Points are subtracted only while they are still non-negative, so once below zero
			// they stay there; maturity becomes adult at zero or below.
			if (trainingAttributes.juvenilePoints >= 0)
				trainingAttributes.juvenilePoints -= decVal;

			if (trainingAttributes.juvenilePoints <= 0) {
				trainingAttributes.maturity = "adult";
			}
			
			return trainingAttributes.maturity;
		}
		
		public string DecreaseAdultPoints(int decVal){
			if (illness == (int)ILLNESS_TYPE.ANXIOUS) {
				decVal *= 2;
			}
			trainingAttributes.adultPoints -= decVal;
			
			if (trainingAttributes.adultPoints <= 0) {
				trainingAttributes.adultPoints = 0;
				// Adult points are floored at 0. Reaching 0 makes the critter elderly, except
				// under two of the corporate settings, where maturity is left unchanged.
				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					trainingAttributes.maturity = "elderly";
				}
			}
			
			return trainingAttributes.maturity;
		}
		
		public void IncreaseAdultPoints(int incVal){
			// Adult points are capped at stats.maxAdultPoints, which IncreaseMaxAdultStats keeps
			// within the maturity cap.
			if (trainingAttributes.adultPoints + incVal >= stats.maxAdultPoints) {
				trainingAttributes.adultPoints = stats.maxAdultPoints;
			}
			else {
				trainingAttributes.adultPoints += incVal;
			}
		}
		
		public void GainIllness(){
			// Only a healthy critter catches a random illness, and an existing illness is kept.
			// Unity's integer Random.Range excludes its upper bound, so ids 1 to 10 are possible.
			if (illness == (int)ILLNESS_TYPE.NONE)
			{
				illness = UnityEngine.Random.Range(1,11);
				illnessVal = 0;
				ApplyStatDependentIllnesses();
				
				// A stat cut that leaves no hitpoints is thrown as an exception rather than
				// returned.
				if(GetHitPoints() <= 0)
				{
					throw new UnityException("critter has no battle HP after illness activation");
				}
			}
		}
		
		public void GainIllness(ILLNESS_TYPE specificIllness)
		{
			// Removing the old illness first restores any stat it reduced, so cuts never stack
			// across illnesses.
			RemoveIllness();
			illness = (int)specificIllness;
			ApplyStatDependentIllnesses();
		}
		
		/// <summary>
		/// Only four illnesses change a stat, each by 10 percent of its current value; others just
		/// set the id. Stats are then re-derived so hitpoints follow a lowered vit.
		/// </summary>
		private void ApplyStatDependentIllnesses()
		{
			if(illness == (int)ILLNESS_TYPE.UNHYGENIC)
			{
				stats.vit = StatReductionDueToIllness (stats.vit, .10f);
			}
			else if (illness == (int)ILLNESS_TYPE.IMPAIRED)
			{
				stats.str = StatReductionDueToIllness (stats.str, .10f);	
			}
			else if (illness == (int)ILLNESS_TYPE.DISSORIENTED)
			{
				stats.intel = StatReductionDueToIllness (stats.intel, .10f);	
			}
			else if (illness == (int)ILLNESS_TYPE.DEPRESSED)
			{
				stats.agi = StatReductionDueToIllness (stats.agi, .10f);	
			}
			
			InitCritterStats();	
		}
		
		public float GetBasicAttackCooldownTime()
		{
			// Agi after the hunger cut is bucketed in bands of 50 starting at 10, and each higher
			// band lowers the cooldown by 0.1. For example, agi 275 falls in 260-309 and gives
			// 2.5; values outside the table return 0.
			int tempAgi = GetReducedAgi();
			
			if (tempAgi >= 10 && tempAgi <= 59) {
				return 3f;
			} else if (tempAgi >= 60 && tempAgi <= 109) {
				return 2.9f;
			} else if (tempAgi >= 110 && tempAgi <= 159) {
				return 2.8f;
			} else if (tempAgi >= 160 && tempAgi <= 209) {
				return 2.7f;
			} else if (tempAgi >= 210 && tempAgi <= 259) {
				return 2.6f;
			} else if (tempAgi >= 260 && tempAgi <= 309) {
				return 2.5f;
			} else if (tempAgi >= 310 && tempAgi <= 359) {
				return 2.4f;
			} else if (tempAgi >= 360 && tempAgi <= 409) {
				return 2.3f;
			} else if (tempAgi >= 410 && tempAgi <= 459) {
				return 2.2f;
			} else if (tempAgi >= 460 && tempAgi <= 509) {
				return 2.1f;
			} else if (tempAgi >= 510 && tempAgi <= 559) {
				return 2f;
			} else if (tempAgi >= 560 && tempAgi <= 609) {
				return 1.9f;
			} else if (tempAgi >= 610 && tempAgi <= 659) {
				return 1.8f;
			} else if (tempAgi >= 660 && tempAgi <= 709) {
				return 1.7f;
			} else if (tempAgi >= 710 && tempAgi <= 759) {
				return 1.6f;
			} else if (tempAgi >= 760 && tempAgi <= 809) {
				return 1.5f;
			} else if (tempAgi >= 810 && tempAgi <= 859) {
				return 1.4f;
			} else if (tempAgi >= 860 && tempAgi <= 909) {
				return 1.3f;
			} else if (tempAgi >= 910 && tempAgi <= 959) {
				return 1.2f;
			} else if (tempAgi >= 960 && tempAgi <= 1009) {
				return 1.1f;
			} else if (tempAgi >= 1010 && tempAgi <= 1059) {
				return 1f;
			}else if (tempAgi >= 1060 && tempAgi <= 1100) {
				return .9f;
			} else {
				return 0f;	
			}
		}

		public float GetAbilityCooldownReduction()
		{
			// Also banded by reduced agi: the value grows by 0.2 per band up to 3 at 510-559, then
			// by 0.1 per band. For example, agi 620 gives 3.2; outside the table it is 0.
			int tempAgi = GetReducedAgi();

			if (tempAgi >= 10 && tempAgi <= 59) {
				return 1;
			} else if (tempAgi >= 60 && tempAgi <= 109) {
				return 1.2f;
			} else if (tempAgi >= 110 && tempAgi <= 159) {
				return 1.4f;
			} else if (tempAgi >= 160 && tempAgi <= 209) {
				return 1.6f;
			} else if (tempAgi >= 210 && tempAgi <= 259) {
				return 1.8f;
			} else if (tempAgi >= 260 && tempAgi <= 309) {
				return 2f;
			} else if (tempAgi >= 310 && tempAgi <= 359) {
				return 2.2f;
			} else if (tempAgi >= 360 && tempAgi <= 409) {
				return 2.4f;
			} else if (tempAgi >= 410 && tempAgi <= 459) {
				return 2.6f;
			} else if (tempAgi >= 460 && tempAgi <= 509) {
				return 2.8f;
			} else if (tempAgi >= 510 && tempAgi <= 559) {
				return 3f;
			} else if (tempAgi >= 560 && tempAgi <= 609) {
				return 3.1f;
			} else if (tempAgi >= 610 && tempAgi <= 659) {
				return 3.2f;
			} else if (tempAgi >= 660 && tempAgi <= 709) {
				return 3.3f;
			} else if (tempAgi >= 710 && tempAgi <= 759) {
				return 3.4f;
			} else if (tempAgi >= 760 && tempAgi <= 809) {
				return 3.5f;
			} else if (tempAgi >= 810 && tempAgi <= 859) {
				return 3.6f;
			} else if (tempAgi >= 860 && tempAgi <= 909) {
				return 3.7f;
			} else if (tempAgi >= 910 && tempAgi <= 959) {
				return 3.8f;
			} else if (tempAgi >= 960 && tempAgi <= 1009) {
				return 3.9f;
			} else if (tempAgi >= 1010 && tempAgi <= 1059) {
				return 4f;
			} else if (tempAgi >= 1060 && tempAgi <= 1099) {
				return 4.1f;
			} else {
				return 0f;	
			}
		}

		public float GetDamageReduction(SKILL_DAMAGE_TYPE damageType)
		{
			// Defense is calculated as a "randomized" range, so that stats are a *barrier* rather than a damage reducer.
			float targetStat = 0f;
			float defenseBonus = 0f;

			// Magical damage is checked against protection and physical against armor; any other
			// damage type leaves the stat at 0 and so returns 0.
			if (damageType == SKILL_DAMAGE_TYPE.MAGICAL)
				targetStat = stats.protection;
			else if (damageType == SKILL_DAMAGE_TYPE.PHYSICAL)
				targetStat = stats.armor;

			// Integer Random.Range excludes its maximum, so the first band yields 10 to 15 and the
			// next bands yield base plus 1 to 5; for example, armor 200 gives 26 to 30. From 810
			// upward only base or base plus 1 is possible, and stats below 10 or above 1049 give
			// 0.
			if (targetStat >= 10 && targetStat <= 59) {
				defenseBonus = 10 + UnityEngine.Random.Range(0, 6);
			} else if (targetStat >= 60 && targetStat <= 109) {
				defenseBonus = 15 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 110 && targetStat <= 159) {
				defenseBonus = 20 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 160 && targetStat <= 209) {
				defenseBonus = 25 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 210 && targetStat <= 259) {
				defenseBonus = 30 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 260 && targetStat <= 309) {
				defenseBonus = 35 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 310 && targetStat <= 359) {
				defenseBonus = 40 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 360 && targetStat <= 409) {
				defenseBonus = 45 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 410 && targetStat <= 459) {
				defenseBonus = 50 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 460 && targetStat <= 509) {
				defenseBonus = 55 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 510 && targetStat <= 559) {
				defenseBonus = 60 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 560 && targetStat <= 609) {
				defenseBonus = 65 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 610 && targetStat <= 659) {
				defenseBonus = 70 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 660 && targetStat <= 709) {
				defenseBonus = 75 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 710 && targetStat <= 759) {
				defenseBonus = 80 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 760 && targetStat <= 809) {
				defenseBonus = 85 + UnityEngine.Random.Range(1, 6);
			} else if (targetStat >= 810 && targetStat <= 859) {
				defenseBonus = 91 + UnityEngine.Random.Range(0, 2);
			} else if (targetStat >= 860 && targetStat <= 909) {
				defenseBonus = 92 + UnityEngine.Random.Range(0, 2);
			} else if (targetStat >= 910 && targetStat <= 959) {
				defenseBonus = 93 + UnityEngine.Random.Range(0, 2);
			} else if (targetStat >= 960 && targetStat <= 1009) {
				defenseBonus = 95 + UnityEngine.Random.Range(0, 2);
			} else if (targetStat >= 1010 && targetStat <= 1049) {
				defenseBonus = 96 + UnityEngine.Random.Range(0, 2);
			} 

			return defenseBonus;
		}
		
		/// <summary>
		/// Rounds the cut up and records it in illnessVal for later restoration; for example, vit
		/// 45 at 10 percent loses ceil(4.5) = 5 and becomes 40. Reductions over 100 percent are
		/// rejected.
		/// </summary>
		private int StatReductionDueToIllness(int stat, float reduction)
		{
			if(reduction > 1){
				throw new UnityException("stat reduction can only be <= 100%");
			}
			illnessVal = (int) Math.Ceiling(reduction * stat);
			return stat - illnessVal;
		}
		
		/// <summary>
		/// Adds exactly the stored illnessVal back to the stat the current illness lowered, then
		/// resets both fields. Hitpoints are not recomputed here; GetHitPoints refreshes them when
		/// read.
		/// </summary>
		public void RemoveIllness(){
			if (illness == (int)ILLNESS_TYPE.UNHYGENIC)
			{
				stats.vit += illnessVal;
			}
			else if (illness == (int)ILLNESS_TYPE.IMPAIRED)
			{
				stats.str += illnessVal;
			}
			else if (illness == (int)ILLNESS_TYPE.DISSORIENTED)
			{
				stats.intel += illnessVal;
			}
			else if (illness == (int)ILLNESS_TYPE.DEPRESSED)
			{
				stats.agi += illnessVal;
			}
			illness = (int)ILLNESS_TYPE.NONE;
			illnessVal = 0;
		}
		
		/// <summary>
		/// Fresh Stats and TrainingAttributes objects are built and filled from the source, so the
		/// clone does not hold the source's objects. SetExperience runs last so that level and
		/// hitpoints are derived for the copied type.
		/// </summary>
		public void CloneCritter(ICritter critterToCloneFrom){
			id = critterToCloneFrom.id;
			name = critterToCloneFrom.name;
			type = critterToCloneFrom.type;
			illness = critterToCloneFrom.illness;
			illnessVal = critterToCloneFrom.illnessVal;
			IStats statsToClone = critterToCloneFrom.stats;
			stats = new Stats();
			stats.CloneStats(statsToClone, critterToCloneFrom.type);
			ITrainingAttributes taFromClone = critterToCloneFrom.trainingAttributes;
			trainingAttributes = new TrainingAttributes();
			trainingAttributes.CloneTrainingAttributes(taFromClone);
			SetExperience(critterToCloneFrom.experience);
		}
		
		/// <summary>
		/// Under two of the corporate settings, HP, protection, armor and the adult-point ceiling
		/// come from the type defaults here; otherwise SetDefaultBattleStats fills them.
		/// InitCritterStats runs last to derive hitpoints and level.
		/// </summary>
		public void GenerateDefault(string critterType){
			ICritterTypeLookup criterDefaults = CritterLookup.CritterReference (critterType);
			type = criterDefaults.type;
			name = criterDefaults.defaultName;
			stats.agi = criterDefaults.agiDefault;
			stats.intel = criterDefaults.intDefault;
			stats.str = criterDefaults.strDefault;
			stats.vit = criterDefaults.vitDefault;
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				stats.baseHP = criterDefaults.hpDefault;
				stats.protection = criterDefaults.protectionDefault;
				stats.armor = criterDefaults.armorDefault;
				stats.maxAdultPoints = criterDefaults.maxAdultPoints;
			}
			stats.SetDefaultBattleStats (critterType);
			trainingAttributes.juvenilePoints = criterDefaults.juvenilePoints;
			trainingAttributes.adultPoints = criterDefaults.adultPoints;
			InitCritterStats();
		}
		
		/// <summary>
		/// Restores the four core stats and the type ratings but leaves name, illness, experience
		/// and training state as they are; under two corporate settings baseHP, armor, protection
		/// and the adult ceiling are not reset.
		/// </summary>
		public void ResetStatsToDefault()
		{
			ICritterTypeLookup criterDefaults = CritterLookup.CritterReference (type);
			stats.agi = criterDefaults.agiDefault;
			stats.intel = criterDefaults.intDefault;
			stats.str = criterDefaults.strDefault;
			stats.vit = criterDefaults.vitDefault;
			stats.SetDefaultBattleStats (type);
			InitCritterStats();
		}
		
		public void AddStatPointsFromLevelUp(int numStatPointsToGain)
		{
			// Spreads the points at random over agi, intel, str and vit, in that index order, at
			// most 3 each, so 12 is the hard limit; for example, 5 points might end as 2, 1, 0, 2.
			int[] statPointsGained = new int[]{0,0,0,0};

			if(numStatPointsToGain > 3 * statPointsGained.Length)
			{
				throw new UnityException("Too many stat points gained per level");
			}
			
			List<int> validLocations;
			int locationSelected = 0;
			
			for (int i = 0; i < numStatPointsToGain; i++) {
				// The list is rebuilt on every pass so a stat that reached 3 can no longer be
				// picked; with 12 or fewer points it is never empty.
				validLocations = new List<int>();
				for (int j = 0; j < statPointsGained.Length; j++) {
					if (statPointsGained [j] < 3) {
						validLocations.Add (j);
					}
				}
				locationSelected = UnityEngine.Random.Range (0, validLocations.Count);
				statPointsGained [validLocations [locationSelected]]+=1;
			}
			
			stats.agi += statPointsGained [0];
			stats.intel += statPointsGained [1];
			stats.str += statPointsGained [2];
			stats.vit += statPointsGained [3];
		}
		
		/// <summary>
		/// Unlike GenerateDefault, the four core stats come from the arguments; under two of the
		/// corporate settings, hpVal, powerVal and intelVal also set baseHP, armor and protection.
		/// </summary>
		public void GenerateEnemyCritter(string critterType, int hpVal, int vitVal, int strVal, int intelVal, int agiVal, float powerVal){
			ICritterTypeLookup criterDefaults = CritterLookup.CritterReference (critterType);
			type = criterDefaults.type;
			name = criterDefaults.defaultName;
			stats.agi = agiVal;
			stats.intel = intelVal;
			stats.str = strVal;
			stats.vit = vitVal;
			stats.SetDefaultBattleStats (critterType);
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				stats.baseHP = hpVal;
				stats.armor = powerVal;
				stats.protection = intelVal;
			}
			trainingAttributes.juvenilePoints = criterDefaults.juvenilePoints;
			trainingAttributes.adultPoints = criterDefaults.adultPoints;
			InitCritterStats();
		}
		
		public void SetExperience(float newExperience)
		{
			this.experience = newExperience;
			
			// Level is looked up only when a type is known, because the lookup is keyed by type;
			// hitpoints are then refreshed.
			if(type != string.Empty){
				stats.level = CritterLookup.GetCritterLevel (type, newExperience);
				stats.UpdateHitPoints();
			}
		}
		
		public void SetLevel(int level)
		{
			// The reverse of SetExperience: experience is derived from the level so the two stay
			// consistent.
			this.experience = CritterLookup.GetCritterExperience(this.type, level);
			stats.level = level;
			stats.UpdateHitPoints();
		}
	}
}
