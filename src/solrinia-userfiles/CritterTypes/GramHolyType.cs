/*
 * Supplies the fixed definition of one critter type through the ICritterTypeLookup properties:
 * names, element, asset paths, effect and sound names, base stats, growth values, three skills and
 * animation names. Most stat getters read Networking.CorporateSettings on every access, so the
 * values follow the setting at the moment of the read and are never cached. TELNOTIX and MIRIZO
 * share one set of numbers, and every other setting gets the second set. Every setter except the
 * popup position's is empty, so assigning a property does not change what it returns.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Holds no state apart from the popup position field, so any two instances report the same
	/// data until that position is set on one of them.
	/// </summary>
	public class GramHoly : ICritterTypeLookup
	{
		public GramHoly()
		{
		}

		#region public properties

		/// <summary>
		/// Like most setters here, this one discards the value, so code that assigns it and reads
		/// it back still gets 3.
		/// </summary>
		public int typeStarRating
		{
			get
			{
				return 3;
			}
			set
			{
			}
		}

		public string defaultName
		{
			get
			{
				return "Arix";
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
		/// Returns the same path as urlGameObject, so changing one of them alone makes the two
		/// disagree.
		/// </summary>
		public string abGOFileName
		{
			get
			{
				return "Critters/gram_holy";
			}
			set
			{
			}
		}

		public string urlGameObject
		{
			get
			{
				return "Critters/gram_holy";
			}
			set
			{
			}
		}

		public string urlIcon
		{
			get
			{
				return "bav_arix";
			}
			set
			{
			}
		}

		/// <summary>
		/// A new array is built on every read, so a caller that edits the returned array does not
		/// change what later reads return.
		/// </summary>
		public string[] gfx
		{
			get
			{
				return new string[] { "SPARKLE" };
			}
			set
			{
			}
		}

		public string[] sfx
		{
			get
			{
				return new string[] { "hit", "sparklesfx" };
			}
			set
			{
			}
		}

		public string urlPortrait
		{
			get
			{
				return "BattlePortraits/bpt_arix";
			}
			set
			{
			}
		}

		/// <summary>
		/// For example, under TELNOTIX this returns 950, and under any setting other than TELNOTIX
		/// or MIRIZO it returns 515.
		/// </summary>
		public int hpDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 950;
				}
				else
				{
					return 515;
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
					return 160;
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

		/// <summary>
		/// Returns 1 under every setting because it has no branch, unlike the stat getters around
		/// it.
		/// </summary>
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

		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 100;
				}
				else
				{
					return 45;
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
					return 5;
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
					return 15;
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

		/// <summary>
		/// Uses an early return in place of an else, with the same effect: 15 for TELNOTIX or
		/// MIRIZO, and 20 for every other setting.
		/// </summary>
		public int resistanceDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 15;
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
					return 10;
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
					return 190;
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
					return 550;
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
					return 5;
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
					return 40;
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
					return 20;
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

		/// <summary>
		/// Returns 20 under every setting, while the other affinity getters branch on the corporate
		/// setting.
		/// </summary>
		public int defAffinity
		{
			get
			{
				return 20;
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
		/// Returns 0 under TELNOTIX or MIRIZO and 120 otherwise, while juvenilePoints stays at 15
		/// and maxAdultPoints at 450 under every setting.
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
				return 450;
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
				return "Arix";
			}
			set
			{
			}
		}

		/// <summary>
		/// Branches on a different set of settings than the stat getters, so MIRIZO falls through
		/// to the last text even though it shares its stats with TELNOTIX.
		/// </summary>
		public string description
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This holy beast is always rushing into things, literally! " +
					"These Creatures are poached for their horns that have healing abilities.";
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This holy beast is always rushing into things! " +
						"Their horns, with healing abilities, make them a target for poaches.";
				}
				else
				{
					return "This holy beast is always rushing into things, literally! " +
						"Too bad Arixes are poached for their horns that have healing abilities.";
				}
			}
			set
			{
			}
		}

		/// <summary>
		/// Both branches build three skills with the same names, powers and effects, and they
		/// differ only in the fifth argument and the formula string. A new array is created on each
		/// read.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// In this branch the fifth argument is 12.0f, 7.0f and 4.5f, and each skill
					// carries a formula string. new SKILL_EFFECT[1] gives a one-element array
					// holding the enum's default value.
					return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
						ELEMENT.HOLY,
						100,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						12.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Chaaarge",
						"b_gore",
						"Ram through the opponent using its giant horns. Deals holy damage.",
						0,
						"ATK - EDEF",
						1.0f),
						
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
						ELEMENT.HOLY,
						155,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						7.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Ricochet",
						"s_hboomerang",
						"Set its horns flying and bashing towards the enemy like a boomerang. Deals holy damage.",
						0,
						"( ( ATK * 2 ) + DEF - EDEF ) * ( 1 + ( .15 * FURY ) )",
						1.0f),
						
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT,
						ELEMENT.HOLY,
						0,
						SKILL_DAMAGE_TYPE.NONE,
						4.5f,
						new SKILL_EFFECT[]{SKILL_EFFECT.HEAL},
						new string[][] {},
						"Healing Horns",
						"sp_sparkle",
						"These giant horns heal minor wounds.",
						10,
						"(DEF - PROT) * 10 * FURY",
						1.0f)};
				}
				// Every skill here passes 100.0f and string.Empty for the formula, so no formula
				// text reaches any setting outside TELNOTIX and MIRIZO.
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC,
						ELEMENT.HOLY,
						100,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Chaaarge",
						"b_gore",
						"Ram through the opponent using its giant horns. Deals holy damage.",
						0,
						string.Empty,
						1.0f),
						
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY,
						ELEMENT.HOLY,
						155,
						SKILL_DAMAGE_TYPE.PHYSICAL,
						100.0f,
						new SKILL_EFFECT[1],
						new string[][] {},
						"Ricochet",
						"s_hboomerang",
						"Set its horns flying and bashing towards the enemy like a boomerang. Deals holy damage.",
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
						"Healing Horns",
						"sp_sparkle",
						"These giant horns heal minor wounds.",
						10,
						string.Empty,
						1.0f)
					};
			}
			set
			{
			}
		}

		/// <summary>
		/// Lists the three triggers in the same basic, secondary and support order as the skills
		/// array.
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
		/// Orders the six state names as the three states for the other triggers (idle, hit, slump)
		/// and then the three skill states.
		/// </summary>
		public string[] animStates
		{
			get
			{
				return new string[]{"gram_idle",
					"gram_hit",
					"gram_slump",
					"gram_basicattack",
					"gram_secondary",
					"gram_support"};
			}
			set
			{
			}
		}

		public string critterSize
		{
			get
			{
				return "small";
			}
			set
			{
			}
		}

		/// <summary>
		/// The only field in the class. It is set per instance at construction and changed only
		/// through the property below.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(-0.03f, 2.31f);
		/// <summary>
		/// Vector2 is a struct, so the getter hands out a copy, and changing x or y on that copy
		/// leaves the stored position unchanged. Assign a whole new vector to move it.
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
