/*
 * Describes a second wind-element critter type for ICritterTypeLookup with the same set of
 * members: asset names, effect and sound lists, stats, growth values, skills and animation names.
 * Each member is computed by its getter when read. Most stats and the skill list switch on
 * Networking.CorporateSettings, with one pair of settings sharing the first branch and every other
 * value taking the fallback. The description uses a different three-way grouping. Writes to any
 * member other than the popup position are discarded, and that member keeps its value in a
 * per-instance field.
 */
namespace zalsario
{
	using UnityEngine;

	public class GhastWind : ICritterTypeLookup
	{
		/// <summary>
		/// The value does not depend on the setting, and the empty setter means an assigned value
		/// never sticks.
		/// </summary>
		public int typeStarRating { get { return 3; } set { } }

		public string defaultName { get { return "Ghast"; } set { } }

		public ELEMENT element { get { return ELEMENT.WIND; } set { } }

		/// <summary>
		/// This path matches urlGameObject exactly, so the two must change together.
		/// </summary>
		public string abGOFileName { get { return "Critters/ghast_wind"; } set { } }

		public string urlGameObject { get { return "Critters/ghast_wind"; } set { } }
		
		public string urlIcon { get { return "bav_ghast"; } set { } }
		
		public string[] gfx
		{
			// This list has only two entries and sfx also has two, but nothing here pairs them by
			// position. Both arrays are rebuilt on every read.
			get { return new string[]{"BURST_AURA", "WIND_SLASH"}; }
			set { }
		}
		
		public string[] sfx
		{
			get { return new string[]{"hit", "sp_burstaura_sfx"}; }
			set { }
		}
		
		public string urlPortrait { get { return "BattlePortraits/bpt_ghast"; } set { } }

		public int hpDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The tested settings return 930. Any other setting returns 475.
					return 930;
				}
				return 475;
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
				return 40;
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
					return 60;
				}
				return 60;
			}
			set { }
		}

		/// <summary>
		/// This value does not branch, so intelligence starts at 1 under every setting.
		/// </summary>
		public int intDefault { get { return 1; } set { } }

		public int agiDefault
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// The tested settings give 200 against 65 elsewhere, the largest relative gap
					// among this type's base stats.
					return 200;
				}
				return 65;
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
					// Here the tested settings get the higher chance, 15 against 5, which is the
					// reverse of EmmanWind's 5 against 15.
					return 15;
				}
				return 5;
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
					return 20;
				}
				return 20;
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
					return 120;
				}
				return 5;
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
					return 240;
				}
				// The fallback protection is 0, while the tested settings return 240.
				return 0;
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
					// The tested settings return 525 against 5 elsewhere, so growth numbers from
					// the two branches are on very different scales.
					return 525;
				}
				return 5;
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
				return 5;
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
					return 40;
				}
				// Intelligence growth is 0 outside the tested settings, matching the flat
				// intDefault of 1.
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
					return 40;
				}
				return 5;
			}
			set { }
		}

		/// <summary>
		/// Unbranched at 20. By contrast, EmmanWind splits this value into 20 and 16.
		/// </summary>
		public int defAffinity { get { return 20; } set { } }
		
		public int juvenilePoints { get { return 15; } set { } }

		public int adultPoints
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// This returns 0 under the tested settings and 120 otherwise. The cap in
					// maxAdultPoints is fixed at 450 under every setting.
					return 0;
				}
				return 120;
			}
			set { }
		}

		public int maxAdultPoints { get { return 450; } set { } }

		public string family { get { return "Undead"; } set { } }
	
		public string type { get { return "Ghast"; } set { } }

		public string description
		{
			get
			{
				// The second branch covers only one of the two settings grouped in the stat
				// getters. The other setting of that pair falls to the final, longer text.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "Despite the scary looks, Ghast is not your usual undead Creature. It idolizes a certain ghost and just wants to make friends.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "Despite the scary looks, Ghast is not your usual undead Animonster.";
				}
				else
				{
					return "Despite the scary looks, Ghast is not your usual undead Critter. It idolizes a certain ghost and just wants to make friends.";
				}
			}
			set { }
		}

		public CritterSkill[] skills
		{
			get
			{
				// The basic skill uses ELEMENT.NEUTRAL while the type and its other two skills use
				// WIND, so code reading a skill's element cannot assume it matches the type's
				// element. A new array of new CritterSkill objects is built per read.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
					 Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{						
					// In the tested-settings set, the fifth arguments are 12, 7 and 4.5. The
					// secondary expression adds SPD, and the support skill applies CRACK.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.PHYSICAL,
								12f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Slicing Fist", "b_wind_slash", "Jab the opponent with a metal-gloved fist. Deals neutral damage.",
								0, "ATK - EDEF"
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 150, SKILL_DAMAGE_TYPE.PHYSICAL,
								7f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Cyclone", "s_wind_pillar", "Spins its arms around until it hits the enemy. Deals wind damage.",
								0, " ( ( ( ATK * 1.5 )  + SPD - EDEF ) * ( 1 + ( .1 * FURY ) ) ) "
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE,
								4.5f,
								new SKILL_EFFECT[] { SKILL_EFFECT.CRACK },
								new string[][]{},
								"Hypnotism", "sp_burst_aura", "Entrance the enemy to sleep.",
								90, "20 * FURY"
								)
						};
				}
				else
				{
					// In the fallback set, every fifth argument is 100 and each expression is
					// string.Empty, and the support skill applies SLEEP instead. In both branches
					// the support skill's eleventh argument is 90, where the other two types use
					// 100.
					return new CritterSkill[]
						{
							new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.PHYSICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Slicing Fist", "b_wind_slash", "Jab the opponent with a metal-gloved fist. Deals neutral damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 150, SKILL_DAMAGE_TYPE.PHYSICAL,
								100f,
								new SKILL_EFFECT[1] { SKILL_EFFECT.NONE },
								new string[][]{},
								"Cyclone", "s_wind_pillar", "Spins its arms around until it hits the enemy. Deals wind damage.",
								0, string.Empty
								),
							new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE,
								100f,
								new SKILL_EFFECT[] { SKILL_EFFECT.SLEEP },
								new string[][]{},
								"Hypnotism", "sp_burst_aura", "Entrance the enemy to sleep.",
								90, string.Empty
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
				// The triggers are in the same order as the skill attack types (basic, secondary,
				// support), so keep the two lists in step when either one changes.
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
				// These fixed triggers do not vary by setting and are independent of the skill
				// list.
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
				// Six states in the same name order as otherAnimTriggers followed by
				// skillTriggers. A new entry anywhere shifts every position after it.
				return new string[]
				{
					"ghast_idle",
					"ghast_hit",
					"ghast_slump",
					"ghast_basic",
					"ghast_secondary",
					"ghast_support"
				};
			}
			set { }
		}

		/// <summary>
		/// This type is the only one of the three that reports "large".
		/// </summary>
		public string critterSize { get { return "large"; } set { } }

		/// <summary>
		/// Each instance starts at (0.26, 3.73), and the setter below overwrites the value for that
		/// instance only.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(0.26f, 3.73f);
		public Vector2 batlleCritterPopupPosition
		{ 
			get
	        {
		        // A copy of the struct is returned, so changes to the returned Vector2 are not
		        // stored unless it is assigned back.
		        return _batlleCritterPopupPosition;
	        }
	        
	        set
	        {
		        _batlleCritterPopupPosition = value;
	        }
		}
	}
}
