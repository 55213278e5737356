/*
 * Defines the Pioux critter type for ICritterTypeLookup as fixed values read through property
 * getters, with no behaviour beyond choosing values. Stats, growth values and skills branch on
 * Networking.CorporateSettings at every read: TELNOTIX and MIRIZO get one table, and all other
 * settings get another. The description uses a different three-way split. Assignments are ignored
 * everywhere except the popup position, which is stored per instance.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Has an empty constructor, so nothing needs to be called before the properties are read.
	/// </summary>
	public class HoorahPioux : ICritterTypeLookup
	{
		public HoorahPioux()
		{
		}

		#region public properties

		/// <summary>
		/// Gives 4 no matter what is assigned, because the setter drops the value.
		/// </summary>
		public int typeStarRating
		{
			get
			{
				return 4;
			}
			set
			{
			}
		}

		public string defaultName
		{
			get
			{
				return "Pioux";
			}
			set
			{
			}
		}

		public ELEMENT element
		{
			get
			{
				return ELEMENT.HOLY;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the same string as urlGameObject, so both must be edited together to keep them
		/// equal.
		/// </summary>
		public string abGOFileName
		{
			get
			{
				return "Critters/hoorah_pioux";
			}
			set
			{
			}
		}

		public string urlGameObject
		{
			get
			{
				return "Critters/hoorah_pioux";
			}
			set
			{
			}
		}

		public string urlIcon
		{
			get
			{
				return "bav_pioux";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns a new three-entry array on each read, and sfx likewise builds a new four-entry
		/// array.
		/// </summary>
		public string[] gfx
		{
			get
			{
				return new string[] { "HOLY_PILLAR", "HOLY_BLESSING", "ANGLE_HOLY_BLAST" };
			}
			set
			{
			}
		}

		public string[] sfx
		{
			get
			{
				return new string[]{"hit", "pioux_skill1", "pioux_skill2", "pioux_skill3"};
			}
			set
			{
			}
		}

		public string urlPortrait
		{
			get
			{
				return "BattlePortraits/bpt_pioux";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns 1000 under TELNOTIX or MIRIZO, and 595 under any other setting.
		/// </summary>
		public int hpDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 1000;
				}
				else
				{
					return 595;
				}
			}
			set
			{
			}
		}

		public float powerDefault
		{
			get
			{
				return 1.0f;
			}
			set
			{
			}
		}

		public int vitDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				else
				{
					return 95;
				}
			}
			set
			{
			}
		}

		public int strDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 100;
				}
				else
				{
					return 10;
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Fixed at 80 under every setting, far above the 1 the other two types return.
		/// </summary>
		public int intDefault
		{
			get
			{
				return 80;
			}
			set
			{
			}
		}

		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 250;
				}
				else
				{
					return 40;
				}
			}
			set
			{
			}
		}

		public int evasionDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Here the TELNOTIX and MIRIZO branch is lower, 5 against 15, the reverse of the other two
		/// types.
		/// </summary>
		public int criticalChanceDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 5;
				}
				else
				{
					return 15;
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns 25 under TELNOTIX or MIRIZO and 20 otherwise, written with an early return and
		/// no else.
		/// </summary>
		public int resistanceDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 25;
				}
				return 20;
			}
			set
			{
			}
		}

		public int armorDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 150;
				}
				else
				{
					return 25;
				}
			}
			set
			{
			}
		}

		public int protectionDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 200;
				}
				else
				{
					return 25;
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns 625 under TELNOTIX or MIRIZO against 7 otherwise, the largest gap among this
		/// type's growth values.
		/// </summary>
		public int vitAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 625;
				}
				else
				{
					return 7;
				}
			}
			set
			{
			}
		}

		public int strAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20;
				}
				else
				{
					return 1;
				}
			}
			set
			{
			}
		}

		public int intAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 50;
				}
				else
				{
					return 7;
				}
			}
			set
			{
			}
		}

		public int agiAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 50;
				}
				else
				{
					return 7;
				}
			}
			set
			{
			}
		}

		public int defAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20;
				}
				else
				{
					return 16;
				}
			}
			set
			{
			}
		}

		public int juvenilePoints
		{
			get
			{
				return 15;
			}
			set
			{
			}
		}

		/// <summary>
		/// Drops to 0 under TELNOTIX or MIRIZO and is 120 otherwise, while maxAdultPoints stays at
		/// 600 under every setting.
		/// </summary>
		public int adultPoints
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				else
				{
					return 120;
				}
			}
			set
			{
			}
		}

		public int maxAdultPoints
		{
			get
			{
				return 600;
			}
			set
			{
			}
		}

		public string family
		{
			get
			{
				return "Beast";
			}
			set
			{
			}
		}

		public string type
		{
			get
			{
				return "Pioux";
			}
			set
			{
			}
		}

		/// <summary>
		/// Texts are chosen by a separate check: LANTEVIA or LANTEVIA_DEMO, then TELNOTIX, then the
		/// rest, which includes MIRIZO.
		/// </summary>
		public string description
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This beast Creature is pious to a fault. You can't make it train or fight on Sundays.";
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This Animonster is pious to a fault. You can't make it train or fight on Sundays.";
				}
				else
				{
					return "This beast Critter is pious to a fault. It doesn't train or fight on Sundays.";
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Both sets use magical damage for the two attacks. They differ in the fifth argument, the
		/// formula text and the support skill's effect.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The secondary formula, read as arithmetic with ATK 10, EDEF 4 and FURY 2,
					// gives (20 - 4) * (1 + 0.5) = 24.
					return new CritterSkill[]{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
							ELEMENT.HOLY,
							110,
							SKILL_DAMAGE_TYPE.MAGICAL,
							14.0f,
							new SKILL_EFFECT[1],
							new string[][] {},
							"Judgement Day",
							"b_holy_pillar",
							"Summons a pillar of light from the heavens to pass judgement on your enemies. Deals holy damage",
							5,
							"ATK - EDEF",
							1.0f),
							
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
							ELEMENT.HOLY,
							180,
							SKILL_DAMAGE_TYPE.MAGICAL,
							7.0f,
							new SKILL_EFFECT[1],
							new string[][] {},
							"Purge",
							"s_holy_blast",
							"Purge the infidels with a beam of light. Deals holy damage.",
							0,
							"( (ATK * 2) - EDEF) * ( 1 + (.25 * FURY) ) ",
							1.0f),
							
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT,
							ELEMENT.HOLY,
							0,
							SKILL_DAMAGE_TYPE.NONE,
							4.5f,
							new SKILL_EFFECT[]{SKILL_EFFECT.BERSERK},
							new string[][] {},
							"Blessing",
							"sp_blessing",
							"The heavens bless you and grant you regeneration.",
							30,
							"20 * FURY",
							1.0f)};
				}
				// All three skills here pass 100.0f and an empty formula string, and keep the same
				// names and powers as the branch above.
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
						ELEMENT.HOLY,
						110,
						SKILL_DAMAGE_TYPE.MAGICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Judgement Day",
						"b_holy_pillar",
						"Summons a pillar of light from the heavens to pass judgement on your enemies. Deals holy damage",
						5,
						string.Empty,
						1.0f),
						
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
						ELEMENT.HOLY,
						180,
						SKILL_DAMAGE_TYPE.MAGICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Purge",
						"s_holy_blast",
						"Purge the infidels with a beam of light. Deals holy damage.",
						0,
						string.Empty,
						1.0f),
						
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT,
						ELEMENT.HOLY,
						0,
						SKILL_DAMAGE_TYPE.NONE,
						100.0f,
						new SKILL_EFFECT[]{SKILL_EFFECT.HEAL},
						new string[][] {},
						"Blessing",
						"sp_blessing",
						"The heavens bless you and grant you regeneration.",
						30,
						string.Empty,
						1.0f)};
			}
			set
			{
			}
		}

		/// <summary>
		/// Orders the triggers basic, secondary and support, the same as the skills array.
		/// </summary>
		public string[] skillTriggers
		{
			get
			{
				return new string[]{"do_basic", "do_secondary", "do_support"};
			}
			set
			{
			}
		}

		public string[] otherAnimTriggers
		{
			get
			{
				return new string[]{"do_idle", "do_hit", "is_slumping"};
			}
			set
			{
			}
		}

		/// <summary>
		/// Names the first three states plainly (Idle, Hit, Slumping) and the last three with a
		/// Pioux prefix in skill order, the same layout as the other types.
		/// </summary>
		public string[] animStates
		{
			get
			{
				return new string[]{"Idle",
					"Hit",
					"Slumping",
					"Pioux_basic",
					"Pioux_secondary",
					"Pioux_support"};
			}
			set
			{
			}
		}

		public string critterSize
		{
			get
			{
				return "medium";
			}
			set
			{
			}
		}

		/// <summary>
		/// Starts at (-0.2, 2.39) for every new instance and changes only when the setter below is
		/// given a new vector.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(-0.2f, 2.39f);
		/// <summary>
		/// Vector2 is a struct, so reads return copies and only assigning a whole vector through
		/// the setter moves the popup.
		/// </summary>
		public Vector2 batlleCritterPopupPosition
        {
            get
            {
				return _batlleCritterPopupPosition;
            }
            set
            {
				_batlleCritterPopupPosition = value;
            }
        }

		#endregion
	}
}
