/*
 * Declares enums that classify a skill by attack role, by damage kind, and by the status effect it
 * applies.
 */
using UnityEngine;

namespace zalsario
{
	public enum SKILL_ATTACK_TYPE
	{
		BASIC,
		SECONDARY,
		SUPPORT
	}

	public enum SKILL_DAMAGE_TYPE
	{
		NONE,
		PHYSICAL,
		MAGICAL
	}

	public enum SKILL_EFFECT
	{
		NONE,
		STONESKIN,
		BLESSING,
		STUN,
		ALERT,
		FEROCITY,
		SLEEP,
		BERSERK,
		VIGOR,
		REGEN,
		POISON,
		CRACK,
		ADDLE,
		WEAKEN,
		INC_STAT,
		HEAL
	}
}
