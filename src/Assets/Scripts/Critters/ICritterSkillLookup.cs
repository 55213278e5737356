/*
 * Answers skill questions for a critter type. It gives the skills, skill level and animation
 * triggers for a given amount of experience, and the skill names, icons and animation data for the
 * type. It also gives the experience range of each skill level.
 */
using UnityEngine;
namespace zalsario {
	public interface ICritterSkillLookup
	{
		ICritterSkill[] GetSkills(string critterType, float experience);
		int GetSkillLevel(string critterType, float experience);
		int GetMaxSkillLevel(string critterType);
		
		string[] GetSkillName(string critterType);
		string[] GetSkillIconName(string critterType);
		string[] GetSkillAnimTriggers(string critterType, float experience);
		string[] GetOtherAnimParams(string critterType);
		string[] GetAnimStates(string critterType);
		

		/// <summary>
		/// Builds a status effect object from a skill effect kind and its integer value.
		/// </summary>
		IStatusEffect CreateInstanceOfSkillEffect(SKILL_EFFECT skillEffect, int skillEffectVal);

		float GetMaxExpAtLevel (string critterType, int skillLevel);
		float GetMinExpAtLevel (string critterType, int skillLevel);
	}
}
