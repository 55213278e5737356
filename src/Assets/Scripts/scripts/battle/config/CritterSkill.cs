/*
 * Holds one battle skill's data: attack slot, element, damage kind, energy cost, effects, display
 * text and a formula string. The critter classes build skills with the thirteen-argument
 * constructor, and the parameterless one gives JsonFx a way to create instances. Clone returns a
 * new copy, while CloneCritterSkill overwrites an existing instance from a source.
 */
namespace zalsario
{
	using System.Collections.Generic;
	using JsonFx.Json;

	public class CritterSkill
	{
		/// <summary>
		/// Read-only from outside through SkillAttackType; only the constructor and
		/// CloneCritterSkill change it. Instances made with the parameterless constructor keep
		/// BASIC.
		/// </summary>
		private SKILL_ATTACK_TYPE _skoolAttackType = SKILL_ATTACK_TYPE.BASIC;

		public SKILL_ATTACK_TYPE SkillAttackType {
			get { return _skoolAttackType; }
		}

		public ELEMENT Element;
		public int resilience;
		
		/// <summary>
		/// Always 100, and JsonIgnore keeps it out of JsonFx serialization.
		/// </summary>
		[JsonIgnore]
		public float successRate { get { return 100f; } }

		public SKILL_DAMAGE_TYPE DamageType;
		public float energyCost;
		public string skillName = string.Empty;
		public string effectIconName;
		public string description = string.Empty;
		public int elementId;
		public List<float> interactions;
		public SKILL_EFFECT[] effects;
		public List<string> chanceEffects;
		public int potential;
		public float value;
		public string valueFormula;

		/// <summary>
		/// Excluded from JSON and never set by the constructors or by either copy method, so a copy
		/// starts at 0.
		/// </summary>
		[JsonIgnore]
		public float damageAmount;

		public CritterSkill ()
		{ }

		public CritterSkill (SKILL_ATTACK_TYPE skillAttackType, ELEMENT elem, int resi, SKILL_DAMAGE_TYPE damageType, float energy,
		                     SKILL_EFFECT[] sk_effects, string[][] inter, string skill_Name, string iconName, string skill_description,
		                     int e_Id, string formula, float skillValue)
		{
			_skoolAttackType = skillAttackType;
			Element = elem;
			resilience = resi;
			DamageType = damageType;
			energyCost = energy;
			effects = sk_effects;
			this.skillName = skill_Name;
			effectIconName = iconName;
			description = skill_description;
			elementId = e_Id;
			potential = 0;
			value = 0f;
			valueFormula = formula;

		}

		/// <summary>
		/// Builds a new skill through the constructor. The effects array reference is shared with
		/// this skill, so changing an element in one changes the other. interactions and
		/// chanceEffects are not carried over.
		/// </summary>
		public CritterSkill Clone ()
		{
			CritterSkill obj2CLone = this;
			CritterSkill clone = new CritterSkill (
				                     obj2CLone._skoolAttackType, 
				                     obj2CLone.Element, 
				                     obj2CLone.resilience, 
				                     obj2CLone.DamageType, 
				                     obj2CLone.energyCost, 
				                     obj2CLone.effects, 
				                     new string[0][], 
				                     obj2CLone.skillName,
				                     obj2CLone.effectIconName, 
				                     obj2CLone.description, 
				                     obj2CLone.elementId, 
				                     obj2CLone.valueFormula, 
				                     obj2CLone.value

			                     );
			return clone;

		}
		
		/// <summary>
		/// Overwrites this instance from source and returns this, so a caller can write new
		/// CritterSkill().CloneCritterSkill(s). effects is shared by reference; interactions,
		/// chanceEffects and damageAmount keep this instance's values. A null source throws
		/// NullReferenceException.
		/// </summary>
		public CritterSkill CloneCritterSkill (CritterSkill source)
		{
			_skoolAttackType = source._skoolAttackType;
			Element = source.Element;
			resilience = source.resilience;
			DamageType = source.DamageType;
			energyCost = source.energyCost;
			effects = source.effects;
			skillName = source.skillName;
			effectIconName = source.effectIconName;
			description = source.description;
			elementId = source.elementId;
			potential = source.potential;
			value = source.value;
			valueFormula = source.valueFormula;
			return this;
		}
	}
}
