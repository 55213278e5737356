/*
 * Holds a critter's numeric stats. The auto-properties carry the values that are persisted, while
 * fields marked JsonIgnore are derived or type-driven and are left out of JsonFx serialization.
 * Hitpoints are computed from baseHP and vit, and type defaults are pulled in through
 * SetDefaultBattleStats.
 */
using UnityEngine;
using System;
using JsonFx.Json;

namespace zalsario {
	public class Stats : IStats {
		[JsonIgnore]
		public int level;
		[JsonIgnore]
		public int vitRating;
		[JsonIgnore]
		public int defRating;
		[JsonIgnore]
		public int strRating;
		[JsonIgnore]
		public int intelRating;
		[JsonIgnore]
		public int agiRating;
		[JsonIgnore]
		public float hitpoints;
		[JsonIgnore]
		public float evasion;
		[JsonIgnore]
		public float criticalChance;
		[JsonIgnore]
		public float resistance;
		[JsonIgnore]
		public float power;
		
		public Stats(){
			
		}
		
		public int vit { get; set; }
		public int str { get; set; }
		public int intel { get; set; }
		public int agi { get; set; }
		public int baseHP { get; set; }
		public float armor { get; set; }
		public float protection { get; set; }
		public int maxAdultPoints { get; set; }
		
		/// <summary>
		/// Under two of the corporate settings, hitpoints equal baseHP; otherwise each vit adds 4,
		/// so baseHP 100 and vit 25 give 200. UpdateHitPoints uses the same formula.
		/// </summary>
		public void InitStats(){
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				hitpoints = Mathf.RoundToInt (baseHP);
			} else {	
				hitpoints = Mathf.RoundToInt (baseHP + (vit * 4));
			}
		}
		
		/// <summary>
		/// Rounds to the nearest ten; Math.Round rounds halves to even by default, so 47 gives 50
		/// but 45 gives 40.
		/// </summary>
		private int RoundOff(int stat){
			int div;
			int mult;
			div = Convert.ToInt32 (Math.Round ((double)stat / 10f));
			mult = div * 10;
			return mult;
		}		

		/// <summary>
		/// Copies only the core stats, plus baseHP, armor, protection and the adult ceiling under
		/// two corporate settings; ratings and the rest come from type defaults, and then hitpoints
		/// are recomputed.
		/// </summary>
		public void CloneStats(IStats statsToCloneFrom, string critterType){
			vit = statsToCloneFrom.vit;
			str = statsToCloneFrom.str;
			intel = statsToCloneFrom.intel;
			agi = statsToCloneFrom.agi;
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				baseHP = statsToCloneFrom.baseHP;
				armor = statsToCloneFrom.armor;
				protection = statsToCloneFrom.protection;
				maxAdultPoints = statsToCloneFrom.maxAdultPoints;
			}
			SetDefaultBattleStats(critterType);
			InitStats();
		}
		
		public void UpdateHitPoints(){
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				hitpoints = Mathf.RoundToInt (baseHP);
			} else {
				hitpoints = Mathf.RoundToInt (baseHP + (vit * 4));
			}
		}
		
		public void SetDefaultBattleStats(string critterType)
		{
			ICritterTypeLookup criterDefaults = CritterLookup.CritterReference (critterType);
			agiRating = criterDefaults.agiAffinity;
			intelRating = criterDefaults.intAffinity;
			strRating = criterDefaults.strAffinity;
			vitRating = criterDefaults.vitAffinity;
			defRating = criterDefaults.defAffinity;
			// Outside those two settings, armor, protection, baseHP and the adult ceiling are
			// reset to type defaults, so per-critter values for them do not survive this call.
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
				armor = criterDefaults.armorDefault;
				protection = criterDefaults.protectionDefault;
				baseHP = criterDefaults.hpDefault;
				maxAdultPoints = criterDefaults.maxAdultPoints;
			}

			power = criterDefaults.powerDefault;
			evasion = criterDefaults.evasionDefault;
			criticalChance = criterDefaults.criticalChanceDefault;
			resistance = criterDefaults.resistanceDefault;
		}
	}
}
