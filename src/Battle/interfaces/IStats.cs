/*
 * Defines the stat keys, split into base stats and battle stats. It also defines the contract for
 * an object that holds a subset of those stats. The object can reset them with InitStats or copy
 * them from another IStats, given a critter type string.
 */
using UnityEngine;
using System;

namespace zalsario
{
	public enum STATS
	{
		//--zalsario stats--
		VIT,
		STR,
		INTEL,
		AGI,

		//--battle stats--
		HITPOINTS,
		ARMOR,
		PROTECTION,
		RESISTANCE,
		EVASION,
		CRITICAL_CHANCE
	}

	public interface IStats
	{
		int vit  			{ get; set; }
		int str  			{ get; set; }
		int intel  			{ get; set; }
		int agi  			{ get; set; }
		int baseHP  		{ get; set; }
		float armor  		{ get; set; }
		float protection  	{ get; set; }
		[Obsolete]
		int maxAdultPoints  { get; set; }
		
		void InitStats();
		void CloneStats(IStats statsToCloneFrom, string critterType); 
	}

}
