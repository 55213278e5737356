/*
 * Provides an earth-element critter type to ICritterTypeLookup, in the same form as the wind
 * types: asset names, effect and sound lists, stats, growth values, skills and animation names.
 * Each getter computes its value on every read. Most numbers branch on
 * Networking.CorporateSettings between one pair of settings and a fallback, and the description
 * uses its own three-way grouping. Unlike the wind types, both skill branches apply the same
 * support effect and differ only in their numeric argument and expression string. Only the popup
 * position keeps a written value.
 */
namespace zalsario
{
	using UnityEngine;

	public class GirardoEarth : ICritterTypeLookup
	{
		/// <summary>
		/// The value does not depend on the setting, and writes are ignored.
		/// </summary>
		public int typeStarRating { get { return 3; } set { } }
		
		/// <summary>
		/// This returns the same string as type, so both must be edited together to stay
		/// consistent.
		/// </summary>
		public string defaultName { get { return "Tabimaru"; } set { } }

		public ELEMENT element { get { return ELEMENT.EARTH; } set { } }

		/// <summary>
		/// This path is repeated verbatim in urlGameObject, and the two must match.
		/// </summary>
		public string abGOFileName { get { return "Critters/girardo_earth"; } set { } }

		public string urlGameObject { get { return "Critters/girardo_earth"; } set { } }
		
		public string urlIcon { get { return "bav_tabimaru"; } set { } }
		
		public string[] gfx
		{
			// There are three effect names here and three sound names in sfx. Both arrays are
			// newly allocated on every read.
			get { return new string[]{"EARTH_BULLETS", "BURST_AURA", "DEBRIS_ROCKS"}; }
			set { }
		}
		
		public string[] sfx
		{
			get { return new string[]{"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx"}; }
			set { }
		}
		
		public string urlPortrait { get { return "BattlePortraits/bpt_tabimaru"; } set { } }

		public int hpDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The tested settings return 1050, the highest starting HP of the three types.
					// Any other setting gets 605.
					return 1050;
				}
				return 605;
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
					return 0;
				}
				return 70;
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
				return 75;
			}
			set { }
		}

		/// <summary>
		/// Unbranched: intelligence starts at 1 under every setting.
		/// </summary>
		public int intDefault { get { return 1; } set { } }

		public int agiDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The gap between branches here is small (90 against 70), unlike the wind
					// types' 200 against 55 or 65.
					return 90;
				}
				return 70;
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
				return 10;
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
					// The tested settings get the lower critical chance, 11 against 20.
					return 11;
				}
				return 20;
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
					return 29;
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
					// The tested settings return 130 against 10 elsewhere. Armor below uses a
					// different tested value, 180, so the two stats do not mirror each other.
					return 130;
				}
				return 10;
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
					// The tested settings return 595 and the fallback is 7, so growth values from
					// the two branches are on very different scales.
					return 595;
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
					return 40;
				}
				return 7;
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
					return 20;
				}
				// The fallback is 0, so outside the tested settings intelligence gets no growth
				// from this value.
				return 0;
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
					return 20;
				}
				return 7;
			}
			set { }
		}

		/// <summary>
		/// Unbranched at 40, twice the defAffinity of GhastWind.
		/// </summary>
		public int defAffinity { get { return 40; } set { } }
		
		public int juvenilePoints { get { return 15; } set { } }

		public int adultPoints
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// This is 0 under the tested settings and 120 otherwise. maxAdultPoints stays
					// at 450 under every setting.
					return 0;
				}
				return 120;
			}
			set { }
		}

		public int maxAdultPoints { get { return 450; } set { } }

		public string family { get { return "Demon"; } set { } }

		/// <summary>
		/// This returns the same string as defaultName, so renaming the type means changing both.
		/// </summary>
		public string type { get { return "Tabimaru"; } set { } }

		public string description
		{
			get
			{
				// The first branch tests its own pair of settings and the second tests a single
				// setting with a shorter text. Every other value takes the final text, including
				// one of the two settings that the stat getters group together.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This demon Creature always ponders on what is noble and what is not. They are often misled depending on their trainers.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This demon Animonster is always after the noble thing.";
				}
				else
				{
					return "This demon Critter always ponders on what is noble and what is not. Often misled depending on its trainer.";
				}
			}
			set { }
		}

		public CritterSkill[] skills
		{
			get
			{
				// Both branches build three fresh skills with the same names, icons,
				// third-argument values (115, 170 and 0) and FEROCITY support effect. Only the
				// fifth argument and the trailing expression string differ between them.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{						
					// In the tested-settings set, the fifth arguments are 11, 7 and 4.5. The
					// secondary expression weights both ATK and DEF by 1.5.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 115, SKILL_DAMAGE_TYPE.PHYSICAL,
								11f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Strike", "b_strike", "A quick appendage strike. Deals earth damage.",
								0, "ATK - EDEF"
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 170, SKILL_DAMAGE_TYPE.PHYSICAL,
								7f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Earth Bullets", "s_earth_bullets", "Expel earthly shrapnels at the enemy. Deals earth damage.",
								0, "( ( ( ATK * 1.5 ) + ( DEF * 1.5 ) - EDEF ) * ( 1 + ( .15 * FURY ) ) )"
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE,
								4.5f,
								new SKILL_EFFECT[] { SKILL_EFFECT.FEROCITY },
								new string[][]{},
								"Reverberation", "sp_burst_aura", "Lets out hidden energy to increase critical chance.",
								100, "20 * FURY"
								)
						};
				}
				else
				{
					// In the fallback set, every fifth argument is 100 and every expression is
					// string.Empty. The effects and the final integer arguments match the other
					// branch.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 115, SKILL_DAMAGE_TYPE.PHYSICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Strike", "b_strike", "A quick appendage strike. Deals earth damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 170, SKILL_DAMAGE_TYPE.PHYSICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Earth Bullets", "s_earth_bullets", "Expel earthly shrapnels at the enemy. Deals earth damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE,
								100f,
								new SKILL_EFFECT[] { SKILL_EFFECT.FEROCITY },
								new string[][]{},
								"Reverberation", "sp_burst_aura", "Lets out hidden energy to increase critical chance.",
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
				// The triggers follow the skills' attack-type order (basic, secondary, support),
				// so reordering either list breaks a pairing made by position.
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
				// These triggers are fixed under every setting and are not linked to any skill.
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
				// There are six states. The last one sits in the position that the other types use
				// for their support state, so its name differing from the pattern does not change
				// its slot.
				return new string[]
				{
					"girardo_idle",
					"girardo_hit",
					"girardo_slumping",
					"girardo_basic",
					"girardo_secondary",
					"girardo_casting"
				};
			}
			set { }
		}

		/// <summary>
		/// This type is the only one of the three that reports "small".
		/// </summary>
		public string critterSize { get { return "small"; } set { } }

		/// <summary>
		/// The starting x is negative (-0.05), unlike the other two types. Each instance keeps its
		/// own copy, which only the setter below replaces.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(-.05f, 2.37f);
		public Vector2 batlleCritterPopupPosition
		{ 
			get
	        {
		        // Returns a copy of the struct, so edits to the result are lost unless it is
		        // assigned back through the setter.
		        return _batlleCritterPopupPosition;
	        }
	        
	        set
	        {
		        _batlleCritterPopupPosition = value;
	        }
		}
	}
}
