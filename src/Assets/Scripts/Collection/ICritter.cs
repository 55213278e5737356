using UnityEngine;

namespace zalsario {
	public interface ICritter
	{
		// Properties
		string name{ get;set; }
		string type{ get;set; }
		
		/// <summary>
		/// illness and illnessVal are separate ints, and GetIllness is a third accessor.
		/// </summary>
		int illness{ get;set; }
		int id{ get;set; }
		int illnessVal{ get;set; }
		Stats stats{get;set;}
		
		TrainingAttributes trainingAttributes{ get;set; }
		
		float experience{ get;set; }
		int trainingSessionsBeforeMax { get;set; } // value when critter reaches level 10
		
		// Init
		void InitCritterStats();
		
		// Set Adult Stats
		void IncreaseVit(int incVal);
		void IncreaseDef(int incVal);
		void IncreaseStr(int incVal);
		void IncreaseIntel(int incVal);
		void IncreaseProtection(int incVal);
		void IncreaseAgi(int incVal);
		void IncreaseHP(int incVal);
		
		// Get Adult Stats
		int GetVit();
		int GetStr();
		int GetIntel();
		int GetAgi();

		// Get Battle Stats
		int GetReducedStr();
		int GetReducedAgi();

		// Get Care deduction stats
		float GetStressReductionPoints();
		float GetHungerReductionPoints();

		// Set max stats
		void IncreaseMaxAdultStats(int incVal);
		
		// Get maximum stat cap
		int GetMaturityCap();
		
		// Get Adult Stats rating
		int GetVitRating();
		int GetStrRating();
		int GetIntelRating();
		int GetAgiRating();
		
		// Get Battle stats (combined)
		float GetHitPoints();
		float GetArmor();
		float GetProtection();
		float GetResistance();
		float GetEvasion();
		float GetCriticalChance();
		/// <summary>
		/// Reduction depends on the damage type, so one critter can resist each type differently.
		/// </summary>
		float GetDamageReduction(SKILL_DAMAGE_TYPE damageType);
		float GetBasicAttackCooldownTime();
		float GetAbilityCooldownReduction();
		
		// Get Non-Stats
		string GetMaturity();
		/// <summary>
		/// Maturity is a string set through SetMaturity, so compare it as text.
		/// </summary>
		int GetStress();
		int GetHunger();
		int GetSadness();
		
		// Get Points
		int GetJuvenilePoints();
		int GetAdultPoints();
		
		// Get Illness
		int GetIllness();
		
		
		// Non-health stats Set
		void SetMaturity(string newVal);
		/// <summary>
		/// Each care stat has its own Increase and Decrease method.
		/// </summary>
		void IncreaseStress(int incVal);
		void DecreaseStress(int decVal);
		void IncreaseHunger(int incVal);
		void DecreaseHunger(int decVal);
		void IncreaseSadness(int incVal);
		void DecreaseSadness(int decVal);

		// Juvenile points set
		string DecreaseJuvenilePoints(int decVal);
		
		// Adult points set
		string DecreaseAdultPoints(int decVal);
		/// <summary>
		/// DecreaseAdultPoints above returns a string, but this returns nothing.
		/// </summary>
		void IncreaseAdultPoints(int incVal);

		// Set Illness
		void GainIllness();
		/// <summary>
		/// The overload without an argument leaves the choice of illness to the implementation.
		/// </summary>
		void GainIllness(ILLNESS_TYPE specificIllness);
		void RemoveIllness();
		
		// Utility
		void CloneCritter (ICritter critterToCloneFrom);
		void GenerateDefault(string critterType);
		/// <summary>
		/// Enemies take explicit stat values, while GenerateDefault takes only a type name.
		/// </summary>
		void GenerateEnemyCritter(string critterType, int hpVal, int vitVal, int strVal, int intelVal, int agiVal, float powerVal);
		
		// Modify Stats
		void AddStatPointsFromLevelUp(int numStatPointsToGain); // Only addition to sadness/stress/hunger when this is called (when critter is in leveling)
		/// <summary>
		/// Experience is a float, but SetLevel takes an int level.
		/// </summary>
		void SetExperience(float newExperience); 
		void SetLevel(int level);
		void ResetStatsToDefault();

	}
}
