/*
 * Describes the Talas critter type as constant data for ICritterTypeLookup: identity, wind
 * element, asset and effect names, base stats, growth values, skills and animation names. Each
 * getter that branches checks Networking.CorporateSettings when it is read, which gives one table
 * for TELNOTIX and MIRIZO and another for every other setting. Array getters return freshly built
 * arrays. Setters are empty apart from batlleCritterPopupPosition, so this type keeps no state
 * except that one vector.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Has a constructor that does nothing, so construction only runs the popup position field's
	/// initializer.
	/// </summary>
	public class HomuraWind : ICritterTypeLookup
	{
		public HomuraWind()
		{	
		}

		#region public properties

		/// <summary>
		/// Returns 5 whatever is assigned, because the setter body is empty.
		/// </summary>
		public int typeStarRating
		{
			get
			{
				return 5;
			}
			set
			{
			}
		}

		public string defaultName
		{
			get
			{
				return "Talas";
			}
			set
			{
			}
		}

		public ELEMENT element
		{
			get
			{
				return ELEMENT.WIND;
			}
			set
			{
			}
		}

		/// <summary>
		/// Shares its path with urlGameObject, so the two must be changed together if they are to
		/// stay equal.
		/// </summary>
		public string abGOFileName
		{
			get
			{
				return "Critters/homura";
			}
			set
			{
			}
		}

		public string urlGameObject
		{
			get
			{
				return "Critters/homura";
			}
			set
			{
			}
		}

		public string urlIcon
		{
			get
			{
				return "bav_talas";
			}
			set
			{
			}
		}

		/// <summary>
		/// Builds a new six-entry array on each call, so callers cannot change the list for others
		/// through the returned reference.
		/// </summary>
		public string[] gfx
		{
			get
			{
				return new string[] { "INSIDUOUS_AURA", "FADE_IN", "FADE_OUT", "WIND_X_SLASH", "WIND_SLASH_MULTIPLE", "DASH_SMOKE"	};
			}
			set
			{
			}
		}

		public string[] sfx
		{
			get
			{
				return new string[] { "hit", "insdsaura", "talas_slashfxcircle_sound", "talas_xslash" };
			}
			set
			{
			}
		}

		public string urlPortrait
		{
			get
			{
				return "BattlePortraits/bpt_talas";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns 1050 when the setting is TELNOTIX or MIRIZO, and 620 for any other value.
		/// </summary>
		public int hpDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 1050;
				}
				else
				{
					return 620;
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
					return 60;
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
					return 80;
				}
			}
			set
			{
			}
		}

		public int intDefault
		{
			get
			{
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns 300 under TELNOTIX or MIRIZO and 120 otherwise, the largest agility value among
		/// the types that share this pattern.
		/// </summary>
		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 300;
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

		/// <summary>
		/// Under TELNOTIX or MIRIZO this is 0, while the other branch gives 35. In those settings
		/// the critical chance also rises, from 10 to 30.
		/// </summary>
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
					return 35;
				}
			}
			set
			{
			}
		}

		public int criticalChanceDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 30;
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
		/// Returns 8 for TELNOTIX or MIRIZO through an early return, and 5 for anything else.
		/// </summary>
		public int resistanceDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 8;
				}
				return 5;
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
					return 5;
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
					return 250;
				}
				else
				{
					return 5;
				}
			}
			set
			{
			}
		}

		public int vitAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 40;
				}
				else
				{
					return 8;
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
					return 40;
				}
				else
				{
					return 8;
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
					return 60;
				}
				else
				{
					return 0;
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
					return 60;
				}
				else
				{
					return 8;
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Unlike the constant defAffinity of the holy beast type, this branches: 40 under TELNOTIX
		/// or MIRIZO, 16 otherwise.
		/// </summary>
		public int defAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 40;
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
		/// Returns 0 under TELNOTIX or MIRIZO and 120 otherwise. maxAdultPoints is a fixed 800 in
		/// both cases.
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
				return 800;
			}
			set
			{
			}
		}

		public string family
		{
			get
			{
				return "Demon";
			}
			set
			{
			}
		}

		public string type
		{
			get
			{
				return "Talas";
			}
			set
			{
			}
		}

		/// <summary>
		/// Chooses among three texts: one for LANTEVIA or LANTEVIA_DEMO, one for TELNOTIX, and the
		/// last for all others, including MIRIZO.
		/// </summary>
		public string description
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "Being one of the fastest demons, this Creature is trained to do assassination jobs. Hard not to be afraid around one.";	
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "Being one of the fastest demons, this Animonster is trained for assassination jobs.";
				}
				else
				{
					return "Being one of the fastest demons, this Critter can be trained assassins. Hard not to be afraid around one.";
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Builds two three-skill sets that share names, elements and powers but differ in the
		/// fifth argument, the formula text and the support skill's effect.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The secondary formula adds SPD. Read as arithmetic with ATK 10, SPD 8, EDEF
					// 5 and FURY 0, it gives (15 + 10 - 5) * 1 = 20.
					return new CritterSkill[]{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
							ELEMENT.WIND,
							120,
							SKILL_DAMAGE_TYPE.PHYSICAL,
							12.0f,
							new SKILL_EFFECT[1],
							new string[][] {},
							"Hack and Slash",
							"b_wind_xslash",
							"Dash through your opponent slashing them in the process. Deals wind damage.",
							5,
							"ATK - EDEF",
							1.0f),
							
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
							ELEMENT.WIND,
							170,
							SKILL_DAMAGE_TYPE.PHYSICAL,
							7.0f,
							new SKILL_EFFECT[1],
							new string[][] {},
							"Slice and Dice",
							"s_wind_slashmultiple",
							"Hack and slash the enemy multiple times using immense alacrity. Deals wind damage.",
							0,
							"( ( ATK * 1.5 ) + ( SPD * 1.25 ) - EDEF ) * ( 1 + ( .15 * FURY ) ) ",
							1.0f),
							
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT,
							ELEMENT.WIND,
							0,
							SKILL_DAMAGE_TYPE.NONE,
							4.5f,
							new SKILL_EFFECT[]{SKILL_EFFECT.ALERT},
							new string[][] {},
							"Concentration",
							"sp_insidous_aura",
							"Steadily focus to increase critical chance.",
							100,
							".2 * FURY",
							1.0f)};
				}
				// Every skill in this set passes 100.0f and string.Empty, matching the
				// default-setting pattern of the other types.
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
						ELEMENT.WIND,
						120,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Hack and Slash",
						"b_wind_xslash",
						"Dash through your opponent slashing them in the process. Deals wind damage.",
						5,
						string.Empty,
						1.0f),
						
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
						ELEMENT.WIND,
						170,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Slice and Dice",
						"s_wind_slashmultiple",
						"Hack and slash the enemy multiple times using immense alacrity. Deals wind damage.",
						0,
						string.Empty,
						1.0f),
						
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT,
						ELEMENT.WIND,
						0,
						SKILL_DAMAGE_TYPE.NONE,
						100.0f,
						new SKILL_EFFECT[]{SKILL_EFFECT.FEROCITY},
						new string[][] {},
						"Concentration",
						"sp_insidous_aura",
						"Steadily focus to increase critical chance.",
						100,
						string.Empty,
						1.0f)};
			}
			set
			{
			}
		}

		/// <summary>
		/// Lists the three triggers in the order of the skills array: basic, secondary, support.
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
		/// Lists six state names: idle, hit and slumping first, then the two attack states and
		/// casting, in the order the skills are listed.
		/// </summary>
		public string[] animStates
		{
			get
			{
				return new string[]{"hom_idl_F",
					"hom_hit_F",
					"hom_slumping_F",
					"hom_atk1_F",
					"hom_atk2_F",
					"hom_casting_F"};
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns "medium", while the holy beast type returns "small".
		/// </summary>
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
		/// Starts at (0.46, 2.84) for each new instance and is the only value a setter in this
		/// class can change.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(0.46f, 2.84f);
		/// <summary>
		/// Returns a struct copy, so changing a component of the result does not update the stored
		/// position. Assign a full Vector2 through the setter instead.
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
