/*
 * Supplies one wind-element critter type's data through ICritterTypeLookup: asset paths, effect
 * and sound lists, base stats, growth values, skills and animation names. Every value is produced
 * by a getter at the moment it is read rather than stored. Most numbers and the skill set branch
 * on Networking.CorporateSettings: the two settings tested together get one set and every other
 * value gets the fallback, while the description uses its own three-way split. Setters are empty
 * and discard writes, except the popup position, which is the only per-instance state. Because the
 * setting is read on each call, a changed setting shows up on the next read without recreating the
 * object.
 */
namespace zalsario
{
	using UnityEngine;

	public class EmmanWind : ICritterTypeLookup
	{
		/// <summary>
		/// The value does not depend on the setting, and the empty setter means that assigning 5
		/// leaves later reads at 4.
		/// </summary>
		public int typeStarRating { get { return 4; } set { } }

		public string defaultName { get { return "Boomer"; } set { } }

		public ELEMENT element { get { return ELEMENT.WIND; } set { } }

		/// <summary>
		/// abGOFileName and urlGameObject return the same path here, so moving the prefab needs
		/// both strings changed to keep them in agreement.
		/// </summary>
		public string abGOFileName { get { return "Critters/ehman_e"; } set { } }

		public string urlGameObject { get { return "Critters/ehman_e"; } set { } }
		
		public string urlIcon { get { return "bav_boomer"; } set { } }
		
		public string[] gfx
		{
			// A new array is built on every read, so a caller that edits or sorts the result
			// cannot change what the next caller sees, at the cost of one allocation per access.
			get { return new string[]{"BEAM_UP", "WIND_BULLET", "BLAST", "WIND_PILLAR", "DIG_EARTH"}; }
			set { }
		}
		
		public string[] sfx
		{
			// This list has four entries and gfx has five, so the two arrays do not line up by
			// index.
			get { return new string[]{"hit", "edt_windpillar", "sp_beamupsfx", "boulder_bullets"}; }
			set { }
		}
		
		public string urlPortrait { get { return "BattlePortraits/bpt_boomer"; } set { } }

		public int hpDefault
		{
			get
			{
				// For either of the two tested settings this returns 970. Any other setting falls
				// through to 645.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 970;
				}
				return 645;
			}
			set { }
		}

		public float powerDefault { get { return 1; } set { } }
		
		public int vitDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// Here the tested settings get the lower number (0 against 80), as they also
					// do for evasion, critical chance and adultPoints. One branch is therefore not
					// uniformly stronger, and each getter has to be checked on its own when
					// tuning.
					return 0;
				}
				return 80;
			}
			set { }
		}

		public int strDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 100;
				}
				return 1;
			}
			set { }
		}

		/// <summary>
		/// This value does not branch on the setting, so every setting reads 80, unlike most of the
		/// neighbouring stats.
		/// </summary>
		public int intDefault { get { return 80; } set { } }

		public int agiDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 200;
				}
				return 55;
			}
			set { }
		}

		public int vitAffinity
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The tested settings return 625 against 7 elsewhere. The two branches work on
					// very different scales, so a number from one branch does not carry over to
					// the other.
					return 625;
				}
				return 7;
			}
			set { }
		}

		public int strAffinity
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20;
				}
				// The fallback is 0, so outside the tested settings this type gets no strength
				// growth from this value.
				return 0;
			}
			set { }
		}

		public int intAffinity
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 50;
				}
				return 7;
			}
			set { }
		}

		public int agiAffinity
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 50;
				}
				return 7;
			}
			set { }
		}

		public int defAffinity
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20;
				}
				return 16;
			}
			set { }
		}

		public int evasionDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 15;
			}
			set { }
		}

		public int criticalChanceDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 5;
				}
				return 15;
			}
			set { }
		}

		public int resistanceDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 22;
				}
				return 10;
			}
			set { }
		}

		public int armorDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 180;
				}
				return 10;
			}
			set { }
		}

		public int protectionDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 250;
				}
				return 10;
			}
			set { }
		}
		
		/// <summary>
		/// Unbranched: 15 under every setting.
		/// </summary>
		public int juvenilePoints { get { return 15; } set { } }

		public int adultPoints
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// This returns 0 under the tested settings and 120 otherwise. maxAdultPoints
					// below stays at 600 under every setting, so the cap does not move with this
					// value.
					return 0;
				}
				return 120;
			}
			set { }
		}

		public int maxAdultPoints { get { return 600; } set { } }

		public string family { get { return "Bug"; } set { } }
	
		public string type { get { return "Boomer"; } set { } }

		public string description
		{
			get
			{
				// This grouping differs from the stat getters. The first branch tests its own pair
				// of settings, and the second tests a single setting and returns a shorter text.
				// Every remaining value takes the final text, including one of the two settings
				// that the stat getters group together.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This Creature is such a disciplined bug. It is always cautious and alert for anything that might happen.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This Animonster is such a disciplined bug - always cautious and alert.";
				}
				else
				{
					return "This Critter is such a disciplined bug. It is always cautious and alert for anything that might happen.";
				}
			}
			set { }
		}

		public CritterSkill[] skills
		{
			get
			{
				// Each read constructs three new CritterSkill objects in the order BASIC,
				// SECONDARY, SUPPORT, so skill instances are never shared between callers. Both
				// branches keep the same names, icons and third-argument values (100, 165 and 0).
				// They differ in the fifth argument, the trailing expression string and the
				// support skill's effect.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{						
					// In the tested-settings set, the fifth arguments are 14, 7 and 4.5, and each
					// skill carries an expression string built from tokens such as ATK, DEF, EDEF
					// and FURY.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 100, SKILL_DAMAGE_TYPE.MAGICAL,
								14f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Wind Cannon", "b_wind_bullet", "Blast the enemy with a magical energy of solidified wind. Deals wind damage.",
								0, "ATK - EDEF"
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 165, SKILL_DAMAGE_TYPE.MAGICAL,
								7f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Wind Vortex", "s_wind_pillar", "Sink into the ground to blast the enemy with a whirlwind from below. Deals wind damage.",
								0, "( ( ATK * 1.5 )  + ( DEF * .75 ) - EDEF ) * ( 1 + ( .2 * FURY ) )"
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE,
								4.5f,
								new SKILL_EFFECT[] { SKILL_EFFECT.STONESKIN },
								new string[][]{},
								"Hunker Down", "sp_beam_up", "Take a defensive stance that increases resistance from status effects.",
								100, ".2 * FURY"
								)
						};
				}
				else
				{
					// In the fallback set, every fifth argument is 100 and every expression is
					// string.Empty. The support skill applies VIGOR where the other branch applies
					// STONESKIN.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 100, SKILL_DAMAGE_TYPE.MAGICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Wind Cannon", "b_wind_bullet", "Blast the enemy with a magical energy of solidified wind. Deals wind damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 165, SKILL_DAMAGE_TYPE.MAGICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Wind Vortex", "s_wind_pillar", "Sink into the ground to blast the enemy with a whirlwind from below. Deals wind damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE,
								100f,
								new SKILL_EFFECT[] { SKILL_EFFECT.VIGOR },
								new string[][]{},
								"Hunker Down", "sp_beam_up", "Take a defensive stance that increases resistance from status effects.",
								100, string.Empty
								)
						};
				}
			}
			set { }
		}
		
		public string[] skillTriggers
		{
			get
			{
				// The triggers are listed in the same order as the skills array's attack types:
				// basic, secondary, support. Reordering one list without the other breaks any
				// pairing made by position.
				return new string[]
				{
					"do_basic",
					"do_secondary",
					"do_support"
				};
			}
			set { }
		}
		
		public string[] otherAnimTriggers
		{
			get
			{
				// These three triggers are fixed under every setting and are not tied to any
				// skill.
				return new string[]
				{
					"do_idle",
					"do_hit",
					"is_slumping"
				};
			}
			set { }
		}
		
		public string[] animStates
		{
			get
			{
				// There are six entries. By name, the first three follow otherAnimTriggers and the
				// last three follow skillTriggers, so inserting an entry shifts every later
				// position.
				return new string[]
				{
					"ehm_idl_F",
					"ehm_hit_F",
					"ehm_slmp_F",
					"ehm_attack1_F",
					"ehm_atk2_F",
					"ehm_sup_F"
				};
			}
			set { }
		}

		/// <summary>
		/// This is returned as a plain string rather than an enum, so a misspelling would not be
		/// caught when the code compiles.
		/// </summary>
		public string critterSize { get { return "medium"; } set { } }

		/// <summary>
		/// This is the only field in the class and the only value a setter keeps. Each instance
		/// starts at (0.15, 3.49) and keeps whatever is assigned to it later.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(0.15f, 3.49f);
		public Vector2 batlleCritterPopupPosition
		{ 
			get
			{
		        // Vector2 is a struct, so this returns a copy. Changing x on the result has no
		        // effect until the changed value is assigned back through the setter.
		        return _batlleCritterPopupPosition;
	        }
	        
	        set
	        {
		        _batlleCritterPopupPosition = value;
	        }
		}
	}
}
