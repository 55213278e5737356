using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Static tables of exp per level, skill unlock thresholds and stat gains, built once by the
	/// static constructor, plus per-type skill and animation getters.
	/// </summary>
	public class CritterSkillLookup : ICritterSkillLookup
	{
		private static Dictionary<string, float[]> MinExpToUnlockSkillLevelByType;

		private static float[][] CritterExpTable;
		private static float[][] CritterStatGainTable; // CritterStatGainTable[rarity][targetLevel] gives the stat gain.
		// stat gain is 0 on the first level of each star, on other levels it's given by the amount gained per level.
		private static float[] MaxExpPerRarity = new float[5]{20000f,30000f,45000f,65000f,90000f};
		private static float[] StatPointsGainPerLevel = new float[5]{4,5,6,7,8}; // essentially, how many to add to all 4 stats on current level (besides the milestone).

		public static float[] StatusEffectDuration = new float[] {0, 100, 200, 300, 400, 500, 600};

		/// <summary>
		/// Indexed by the integer value of SKILL_EFFECT, so the order must match the enum; slot 0
		/// has no class.
		/// </summary>
		private System.Type[] SKILL_EFFECT_CLASS = new System.Type[] { null,
			typeof(Stoneskin),
			typeof(Blessing),
			typeof(Stun),
			typeof(Alert),
			typeof(Ferocity),
			typeof(Sleep),
			typeof(Berserk),
			typeof(Vigor),
			typeof(Regen),
			typeof(Poison),
			typeof(Crack),
			typeof(Addle),
			typeof(Weaken),
			typeof(IncAllStats),
			typeof(Heal) };

		public CritterSkillLookup ()
		{
		}

		/// <summary>
		/// Runs before first use of any member and needs CritterLookup.CritterReference to be
		/// readable by then.
		/// </summary>
		static CritterSkillLookup()
		{
			CreateSkillExpTable();
		}

		/*	 
	 * This method will generate the table of MINIMUM experience points per critter level, considering all rarities.
	 * Uses the formula in ProjectedBalancing Google doc.
	 * IMPORTANT - this is the exp needed TO REACH level X, not how much gained from level X-1 to level X!
	 * Sample usage: 
	 * CritterExpTable[rarity -1][level - 20] gives minimum exp needed to reach this level.
	 * CritterExpTable[0][0] = 0 since minimum exp needed to be at level 20 (which the starting level) is 0.
	 * CritterExpTable[0][1] = minimum exp needed to reach level 21 for 1* critters.
	 * CritterExpTable[0][30] = minimum exp needed for level 50 critter, which is the maximum for 1* critters (called MaxExpPerRarity[0])
	 * CritterExpTable[4][30] = minimum exp needed so a level 50 critter is at level 50, which must be 90,000.
	 */
		public static void CreateSkillExpTable()
		{
			// One row per rarity from MinCritterRarity to MaxCritterRarity inclusive;
			// MaxExpPerRarity and StatPointsGainPerLevel hold five entries, so the span must not
			// exceed five.
			CritterExpTable = new float[(int)(CritterLookup.MaxCritterRarity - CritterLookup.MinCritterRarity + 1)][];
			for (int i = 0 ; i < CritterExpTable.Length; i++)
			{
				// One column per level from MinCritterLevel to MaxCritterLevel inclusive.
				CritterExpTable[i] = new float[(int)(CritterLookup.MaxCritterLevel - CritterLookup.MinCritterLevel + 1)];
				float[] expForRarity = CritterExpTable[i];
				for (int levelHave = 0 ; levelHave < expForRarity.Length ; levelHave ++)
				{
					// The exponent p = log(0.22)/log(0.5) makes 0.5^p = 0.22, so a level at half
					// of MaxCritterLevel needs about 22% of the rarity's max; e.g. about 4400 of
					// 20000 for the first rarity. The value is floored to a whole number.
					expForRarity[levelHave] = (int)(Math.Floor(Math.Pow((double)((CritterLookup.MinCritterLevel + levelHave)/CritterLookup.MaxCritterLevel), 
					                                                   Math.Log10(0.22)/Math.Log10(0.5)) * MaxExpPerRarity[i]));
				}
				// The starting level always costs 0 exp, whatever the formula gives there.
				expForRarity[0] = 0;
			}
			
			// now calculate number & exp cost of Evolves for types of critters.
			MinExpToUnlockSkillLevelByType = new Dictionary<string, float[]>();
			foreach (ICritterTypeLookup ctl in CritterLookup.CritterReference().Values)
			{
				// Skill level 0 unlocks at 0 exp, level 1 at column 4 and level 2 at column 9, so
				// four and nine levels above the start. A duplicate type overwrites the earlier
				// entry.
				MinExpToUnlockSkillLevelByType[ctl.type] = new float[]{0,
					CritterExpTable[ctl.typeStarRating - (int)(CritterLookup.MinCritterRarity)][0+4],
					CritterExpTable[ctl.typeStarRating - (int)(CritterLookup.MinCritterRarity)][0+9]};
			}
			
			// generate stat gain table.
			CritterStatGainTable = new float[CritterExpTable.Length][];
			// stat point gain for each (level - 1) level, on all rarities
			for (int i = 0 ;i < CritterStatGainTable.Length ; i++)
			{
				CritterStatGainTable[i] = new float[CritterExpTable[i].Length];
				float[] statGainTable = CritterStatGainTable[i];
				for (int j = 0 ; j < statGainTable.Length ; j++)
				{
					// Zero gain at the columns for levels 1, 5 and 10, and the rarity's
					// StatPointsGainPerLevel everywhere else.
					if (j == 1f-CritterLookup.MinCritterLevel || j == 5f-CritterLookup.MinCritterLevel || j == 10f-CritterLookup.MinCritterLevel)
					{
						statGainTable[j] = 0;
					}
					else
					{
						statGainTable[j] = StatPointsGainPerLevel[i];
					}
				}
			}
			
		}

		/// <summary>
		/// This and the other getters return new arrays, so callers can change them without
		/// touching the type data.
		/// </summary>
		public string[] GetSkillName(string critterType)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);
			
			string[] skillNames = new string[data.skills.Length];
			
			for(int i = 0; i < data.skills.Length; i++)
			{
				skillNames[i] = data.skills[i].skillName;
			}
			
			return skillNames;
		}
		
		public string[] GetSkillIconName(string critterType)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);
			
			string[] skillIconNames = new string[data.skills.Length];
			
			for(int i = 0; i < data.skills.Length; i++)
			{
				skillIconNames[i] = data.skills[i].urlSkillIcon;
			}
			
			return skillIconNames;
		}

		public string[] GetSkillAnimTriggers(string critterType, float experience)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);
			
			string[] skillAnimTriggers = new string[data.skillTriggers.Length];			
			for (int i = 0 ; i < data.skillTriggers.Length; i++)
			{
				skillAnimTriggers[i] = data.skillTriggers[i];
			}
			
			return skillAnimTriggers;
		}
		
		public string[] GetOtherAnimParams(string critterType)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);
			
			string[] otherAnimTriggers = new string[data.otherAnimTriggers.Length];			
			for (int i = 0 ; i < data.otherAnimTriggers.Length; i++)
			{
				otherAnimTriggers[i] = data.otherAnimTriggers[i];
			}
			
			return otherAnimTriggers;
		}

		public string[] GetAnimStates(string critterType)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);
			
			string[] animStates = new string[data.animStates.Length];			
			for (int i = 0 ; i < data.animStates.Length; i++)
			{
				animStates[i] = data.animStates[i];
			}
			
			return animStates;
		}


		/// <summary>
		/// Returns clones of the first skillLevel + 1 skills, capped at the type's skill count;
		/// e.g. skill level 1 with three skills gives two.
		/// </summary>
		public ICritterSkill[] GetSkills(string critterType, float experience)
		{
			ICritterTypeLookup data = CritterLookup.CritterReference(critterType);		
			ICritterSkill[] sArray = data.skills;
			int skillLevel = this.GetSkillLevel(critterType, experience);
			
			
			ICritterSkill[] skillArray = new ICritterSkill[Math.Min(skillLevel+1, sArray.Length)];
			for(int i = 0; i < skillArray.Length; i++)
			{
				// Cloned so changes made in battle stay off the shared type data.
				skillArray[i] = new CritterSkill();
				skillArray[i].CloneCritterSkill(sArray[i]);
			}
			
			return skillArray;
		}
		
		/// <summary>
		/// Returns the highest level whose threshold the experience meets; e.g. with thresholds {0,
		/// a, b}, exp between a and b gives 1, and exp below 0 gives 0.
		/// </summary>
		public int GetSkillLevel(string critterType, float experience)
		{
			float[] expArray = MinExpToUnlockSkillLevelByType[critterType];
			
			//Added a condition so that corporates are allowed to start with max skill level. 
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				return expArray.Length - 1;
			}

			// Exp at or above the top threshold returns the last index directly.
			if (experience >= expArray[expArray.Length - 1])
			{
				return expArray.Length - 1;
			}

			for( int i = expArray.Length - 1; i >= 0; i--)
			{
				if( experience >= expArray[i])
				{
					return i;
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// This is a count of levels (3 for the tables built here), one more than the highest value
		/// GetSkillLevel returns.
		/// </summary>
		public int GetMaxSkillLevel(string critterType)
		{
			return MinExpToUnlockSkillLevelByType[critterType].Length;
		}
		
		/// <summary>
		/// The class at that index needs a public parameterless constructor for
		/// Activator.CreateInstance.
		/// </summary>
		public IStatusEffect CreateInstanceOfSkillEffect(SKILL_EFFECT skillEffect, int skillEffectVal)
		{
			System.Type type = SKILL_EFFECT_CLASS[(int)skillEffect];
			return (IStatusEffect)Activator.CreateInstance(type);
		}

		/// <summary>
		/// Exp in the last column, i.e. at max level for the type's rarity.
		/// </summary>
		public static float GetMaxExpOfCritterType(string critterType)
		{
			ICritterTypeLookup ctl = CritterLookup.CritterReference(critterType);
			float[] arr = CritterExpTable[ctl.typeStarRating - (int)CritterLookup.MinCritterRarity];
			return arr[arr.Length - 1];
		}

		/// <summary>
		/// The skill level is offset by MinCritterSkillLevel to index the threshold array.
		/// </summary>
		public static float GetMinExpAtSkillLevel(string critterType, int critterSkillLevel)
		{
			float[] arr = MinExpToUnlockSkillLevelByType[critterType];
			return arr[critterSkillLevel - CritterLookup.MinCritterSkillLevel];
		}

		/// <summary>
		/// Scans down for the highest level whose threshold is met; e.g. exp between columns 3 and
		/// 4 gives MinCritterLevel + 3. Exp below every threshold returns 0, not a level.
		/// </summary>
		public static int GetCritterLevel(string critterType, float experience)
		{
			ICritterTypeLookup ctl = CritterLookup.CritterReference(critterType);
			float[] arr = CritterExpTable[ctl.typeStarRating - (int)CritterLookup.MinCritterRarity];
			int i = arr.Length - 1;
			for (; i >= 0 ; i-- )
			{
				if (experience >= arr[i])
				{
					return i + (int)CritterLookup.MinCritterLevel;
				}
			}
			return 0;

		}
		
		/// <summary>
		/// Exp at the start of the next level, which is the upper bound of the given one; at or
		/// above MaxCritterLevel it is the max exp.
		/// </summary>
		public float GetMaxExpAtLevel(string critterType, int critterLevel)
		{
			ICritterTypeLookup ctl = CritterLookup.CritterReference(critterType);
			float[] arr = CritterExpTable[ctl.typeStarRating - (int)CritterLookup.MinCritterRarity];
			if( critterLevel < CritterLookup.MaxCritterLevel)
			{
				return arr[critterLevel - (int)CritterLookup.MinCritterLevel + 1]; // next milestone in level
			}
			return arr[arr.Length - 1]; // level 50, max for any critter & rarity.
		}
		
		/// <summary>
		/// Exp at the start of the given level; levels at or below MinCritterLevel give 0.
		/// </summary>
		public float GetMinExpAtLevel(string critterType, int critterLevel)
		{
			ICritterTypeLookup ctl = CritterLookup.CritterReference(critterType);
			float[] arr = CritterExpTable[ctl.typeStarRating - (int)CritterLookup.MinCritterRarity];
			if( critterLevel > CritterLookup.MinCritterLevel)
			{
				return arr[critterLevel - (int)CritterLookup.MinCritterLevel]; // prev milestone
			
			}
			return arr[0]; // Critters always start from Level 20, & for level 20, minExp is 0
		}
			
			/// <summary>
			/// Sums the gains for levels after initialLevel up to finalLevel, and equal levels give
			/// 0. E.g. with MinCritterLevel 20, levels 21 to 23 sum columns 2 and 3.
			/// </summary>
			public static int GetTotalStatPointsGainedPerRarity(int rarity, int initialLevel, int finalLevel)
			{
				if (initialLevel > finalLevel)
				{
					throw new UnityException("Error allocating stat points, initial level is greater than final level");
				}
				int ret = 0;
				int initialIndex = initialLevel - (int)CritterLookup.MinCritterLevel + 1; // if initial level is 21, results should only consider level 22 onwards
				int finalIndex = finalLevel - (int)CritterLookup.MinCritterLevel;
				
				int rarityIndex = rarity - (int)CritterLookup.MinCritterRarity;// the rarity's index is 1 less than rarity (1* = 0 index)
				for ( int i = initialIndex ; i <= finalIndex ; i++ )
				{
					ret += (int)(CritterStatGainTable[rarityIndex][i]); // any decimal part of rarity is ignored in db values anyway
				}
				return ret;
		}
	}
}
