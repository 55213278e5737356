/*
 * Holds the combat and display data of one critter skill. Values come either from the full
 * constructor or, on an instance made with the empty constructor, from CloneCritterSkill.
 * CloneCritterSkill copies another ICritterSkill into this one and rebuilds its arrays so that the
 * two do not share them.
 */
namespace zalsario
{
	public class CritterSkill : ICritterSkill
	{
		public CritterSkill()
		{
		}
		
		/// <summary>
		/// effectVal, formula and attackRatio are optional and default to 0, an empty string and
		/// 1f.
		/// </summary>
		public CritterSkill(SKILL_ATTACK_TYPE attackType, ELEMENT element, int damageBase, SKILL_DAMAGE_TYPE damageType, float chargeTime, SKILL_EFFECT[] effects,
		                    string[][] effectParams, string skillName ,
		                    string urlSkillIcon , string description , int effectVal = 0, 
		                    string formula = "", float attackRatio = 1f)
		{
			this.attackType = attackType;
			this.attackRatio = attackRatio;
			this.element = element;
			this.damageBase = damageBase;
			this.damageType = damageType;
			this.chargeTime = chargeTime;
			this.effects = effects;
			this.effectParams = effectParams;
			this.skillName = skillName;
			this.urlSkillIcon = urlSkillIcon;
			this.description = description;
			this.effectVal = effectVal;
			this.formula = formula;
		}
		
		public string skillName { get;set; }

		public SKILL_ATTACK_TYPE attackType { get;set; }

		public float attackRatio { get;set; }

		public ELEMENT element { get;set; }

		public int damageBase { get;set; }

		public SKILL_DAMAGE_TYPE damageType { get;set; }

		public float chargeTime { get;set; }

		public SKILL_EFFECT[] effects { get;set; }
		
		public string[][] effectParams { get;set; }

		public string urlSkillIcon { get;set; }

		public string description { get;set; }

		public int effectVal { get;set; }

		public string formula { get; set; }
		
		public void CloneCritterSkill(ICritterSkill critterSkillToCloneFrom)
		{
			this.attackType = critterSkillToCloneFrom.attackType;
			this.attackRatio = critterSkillToCloneFrom.attackRatio;
			this.element = critterSkillToCloneFrom.element;
			this.damageBase = critterSkillToCloneFrom.damageBase;
			this.damageType = critterSkillToCloneFrom.damageType;
			this.chargeTime = critterSkillToCloneFrom.chargeTime;
			
			// When the source's effects is null, this instance keeps whatever effects it already
			// had. Otherwise a new array is filled, so later changes to either skill's array do
			// not reach the other.
			if (critterSkillToCloneFrom.effects != null)
			{
				this.effects = new SKILL_EFFECT[critterSkillToCloneFrom.effects.Length];
				for( int i = 0 ; i < this.effects.Length ; i++)
				{
					this.effects[i] = critterSkillToCloneFrom.effects[i];
				}
			}
			
			if (critterSkillToCloneFrom.effectParams != null)
			{
				// Both levels of the jagged array are rebuilt. A null inner array in the source
				// would throw at its Length.
				this.effectParams = new string[critterSkillToCloneFrom.effectParams.Length][];
				for( int i = 0 ; i < this.effectParams.Length ; i++)
				{
					string[] originalParamsSet = critterSkillToCloneFrom.effectParams[i];
					this.effectParams[i] = new string[originalParamsSet.Length];
					for (int j = 0 ; j < originalParamsSet.Length; j++)
					{
						this.effectParams[i][j] = string.Copy(originalParamsSet[j]);
					}
					
				}
			}
			
			
			// string.Copy throws ArgumentNullException on null, so the source needs a non-null
			// name, icon URL and description.
			this.skillName = string.Copy(critterSkillToCloneFrom.skillName);
			this.urlSkillIcon = string.Copy(critterSkillToCloneFrom.urlSkillIcon);
			this.description = string.Copy(critterSkillToCloneFrom.description);
			this.effectVal = critterSkillToCloneFrom.effectVal;
			// formula is assigned by reference, which matches copying because strings are
			// immutable.
			this.formula = critterSkillToCloneFrom.formula;
		}
	}
}
