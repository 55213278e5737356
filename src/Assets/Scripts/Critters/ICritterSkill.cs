/*
 * Describes one critter skill: its attack type and ratio, element, damage base and type, and
 * charge time, plus status effects with string parameters and display data. CloneCritterSkill
 * copies from another skill.
 */
using UnityEngine;

namespace zalsario {
	public interface ICritterSkill
	{
		string skillName { get; set; }
		SKILL_ATTACK_TYPE attackType { get; set; }
		float attackRatio { get; set;}
		ELEMENT element { get; set; }
		int damageBase { get; set; }
		SKILL_DAMAGE_TYPE damageType { get; set; }
		float chargeTime { get; set; }
		
		SKILL_EFFECT[] effects { get; set; }
		string[][] effectParams { get; set; }
		
		string urlSkillIcon { get; set; }
		string description { get; set; }
		int effectVal { get; set; }
		string formula { get; set; }

		void CloneCritterSkill(ICritterSkill critterSkillToCloneFrom);
	}
}
