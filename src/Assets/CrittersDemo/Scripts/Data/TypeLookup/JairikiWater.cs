/*
 * Supplies the fixed data for one critter type through ICritterTypeLookup: display names, asset
 * paths, effect and sound keys, base stats, growth values, skills and animation names. Many
 * numeric getters, and the description and skills getters, branch on Networking.CorporateSettings.
 * That value is read on every access, so one set of numbers applies when it matches either setting
 * in the first case label and another set applies otherwise. Every setter except the one on
 * batlleCritterPopupPosition discards the assigned value, so callers always read the values
 * written here.
 */
namespace zalsario
{
    public class JairikiWater : ICritterTypeLookup
    {
        /// <summary>
        /// Per-instance backing store for batlleCritterPopupPosition and the only mutable state in
        /// the class. Moving one instance's popup therefore leaves other instances at this starting
        /// offset of (0.15, 3.05).
        /// </summary>
        private UnityEngine.Vector2 _batlleCritterPopupPosition = new UnityEngine.Vector2(0.15f, 3.05f);

        #region ICritterTypeLookup desination

        /// <summary>
        /// Constant getters like this return the same value under every setting. The empty setter
        /// ignores assignment, so writing 5 and reading back still gives 3.
        /// </summary>
        public int typeStarRating { 
			get { return 3; } 
			set { }
		}

		public string defaultName { 
			get { return "Suiseki"; } 
			set { }
		}

		public ELEMENT element { 
			get { return ELEMENT.WATER; } 
			set { }
		}

		public string abGOFileName { 
			get { return "Critters/jairiki_fire"; } 
			set { }
		}

		public string urlGameObject { 
			get { return "Critters/jairiki_water"; } 
			set { }
		}

		public string urlIcon { 
			get { return "bav_suiseki"; } 
			set { }
		}

		public string[] gfx { 
			// A new array is built on every get. A caller that edits the returned array changes
			// only its own copy, and the next read returns all four keys again.
			get { return new string[]{"WATER_BALL", "WATER_RING", "CLUB_AFTER_IMAGE", "GFXPOISON"} ; } 
			set { }
		}

		public string[] sfx { 
			get { return new string[]{"hit", "edt_water_ring", "sfx_waterball"} ; } 
			set { }
		}

		public string urlPortrait { 
			get { return "BattlePortraits/bpt_suiseki"; } 
			set { }
		}

		public int hpDefault { 
			get { 
                // Either setting in the first case label gives 1000. Every other setting,
                // including enum values added later, falls to default and gives 625.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 1000;
                    default:
                        return 625; 
                }

            } 
			set { }
		}

		public float powerDefault { 
			get { return 1f; } 
			set { }
		}

		public int vitDefault { 
			get { 
                // Returns 0 in the first branch and 55 otherwise. Because the setting is read on
                // each access, a change to Networking.CorporateSettings at runtime changes the
                // result of the next read.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 55;
                }

            } 
			set { }
		}

		public int strDefault { 
			get {
                // This if tests the same two settings that the switch getters list, so it picks
                // the same branch: 70 for either of them and 1 for everything else. Keep the two
                // forms in step if settings are added.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                {
                    return 70;
                }
                else
                {
                    return 1;
                }

            } 
			set { }
		}

		public int intDefault { 
			// Not branched, so intelligence stays 15 under every setting while most neighbouring
			// stats change with it.
			get { return 15; }
			set { }
		}

		public int agiDefault { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 180;
                    default:
                        return 55;
                }

            } 
			set { }
		}

		public int evasionDefault { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 10;
                }

            } 
			set { }
		}

		public int criticalChanceDefault { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 12;
                    default:
                        return 15;
                }

            } 
			set { }
		}

		public int resistanceDefault { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 15;
                    default:
                        return 25;
                }

            } 
			set { }
		}

		public int armorDefault { 
			get { 
                // Armor and protection both jump in the first branch (150 and 150, against 15 and
                // 10 by default). Tuning one branch leaves the other untouched.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 150;
                    default:
                        return 15;
                }

            } 
			set { }
		}

		public int protectionDefault { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 150;
                    default:
                        return 10;
                }

            } 
			set { }
		}

		public int vitAffinity { 
			get { 
                // Same two-setting test as strDefault, written as an if: 575 in the first branch,
                // 7 otherwise.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                {
                    return 575;
                }
                else
                {
                    return 7;
                }

            } 
			set { }
		}

		public int strAffinity { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 20;
                    default:
                        return 0;
                }

            } 
			set { }
		}

		public int intAffinity { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 20;
                    default:
                        return 7;
                }

            } 
			set { }
		}

		public int agiAffinity { 
			get { 
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 40;
                    default:
                        return 7;
                }

            } 
			set { }
		}

		public int defAffinity { 
			// Unlike the other affinities, defense affinity is fixed at 40 under every setting.
			get { return 40; } 
			set { }
		}

		public int juvenilePoints { 
			get { return 15; } 
			set { }
		}

		public int adultPoints { 
			get { 
                // Gives 0 in the first branch and 120 otherwise. juvenilePoints (15) and
                // maxAdultPoints (450) stay the same under every setting.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 120;
                }

            } 
			set { }
		}

		public int maxAdultPoints { 
			get { return 450; } 
			set { }
		}

		public string family { 
			get { return "Demon"; } 
			set { }
		}

		public string type { 
			get { return "Suiseki"; } 
			set { }
		}

		public string description { 
			get { 
                // Picks one of three texts. The first condition covers two settings and the
                // else-if covers one. Any other setting gets the last text, including the second
                // setting in the stat switches' first case label.
                if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                {
                    return "This water demon represents intelligence. Unlike its twin, this one is the more disciplined Creature despite being a toddler.";
                }
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                {
                    return "This water demon is highly intelligent. He is one of the most disciplined Animonsters.";
                }
                else
                {
                    return "This water demon represents intelligence. Unlike its twin, this one is the more disciplined Critter despite being a toddler.";
                }
		}
		set { }
		}

		public CritterSkill[] skills { 
			get { 
                // Builds a new three-skill array on each get, ordered basic, secondary, support,
                // the same order skillTriggers lists its triggers. The first branch passes 11, 7
                // and 4.5 as the fifth argument and non-empty formula strings. The default passes
                // 100 each time with empty strings. Water Ball carries POISON only in the default
                // branch.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return new CritterSkill[]{
                            new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 115, SKILL_DAMAGE_TYPE.MAGICAL, 11, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Smash",  "b_club", "Hit the enemy with a magical weapon. Deals water damage."  , 0,        "ATK - EDEF", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 160, SKILL_DAMAGE_TYPE.MAGICAL, 7, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Water Ball",  "s_water_ball", "Throw a globule of chilling waves towards the enemy. Deals water damage."  , 35, "( ( (ATK * 1.5) + SPD ) - EDEF ) * ( 1 + ( .10 * FURY ) )", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{ SKILL_EFFECT.BERSERK }, new string[][]{ }, "Rage", "sp_flame_ball", "Embrace inner rage to deal more damage on attacks." , 100, "20 * FURY", 1)
                        };
                    default:
                        return new CritterSkill[]{
                            new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 115, SKILL_DAMAGE_TYPE.MAGICAL, 100, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Smash",  "b_club", "Hit the enemy with a magical weapon. Deals water damage."  , 0,        "", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 160, SKILL_DAMAGE_TYPE.MAGICAL, 100, new SKILL_EFFECT[]{ SKILL_EFFECT.POISON }, new string[][]{}, "Water Ball",  "s_water_ball", "Throw a globule of chilling waves towards the enemy. Deals water damage."  , 35, "", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 100, new SKILL_EFFECT[]{ SKILL_EFFECT.BERSERK }, new string[][]{ }, "Rage", "sp_flame_ball", "Embrace inner rage to deal more damage on attacks." , 100, "", 1)
                        };
                }

		}
		set { }
		}

		public string[] skillTriggers { 
			// A fresh array per call. Its three entries follow the order of the skills array, so
			// reordering one without the other breaks their index pairing.
			get { return new string[]{"do_basic", "do_secondary", "do_support"}; } 
			set { }
		}

		public string[] otherAnimTriggers { 
			get { return new string[]{"do_idle", "do_hit", "is_slumping"}; } 
			set { }
		}

		public string[] animStates { 
			// Six animation state names, returned as a fresh array each time so callers cannot
			// alter the stored list.
			get { return new string[]{"jairiki_idle", "jairiki_hit", "jairiki_slump", "jairiki_basic_attack", "jairiki_secondary", "jairiki_support"}; } 
			set { }
		}

		public string critterSize { 
			get { return "small"; } 
			set { }
		}

		/// <summary>
		/// The only property whose setter stores the value. Reads return the instance field, so a
		/// new instance starts at (0.15, 3.05) until something assigns it.
		/// </summary>
		public UnityEngine.Vector2 batlleCritterPopupPosition { 
			get { return _batlleCritterPopupPosition; } 
			set { _batlleCritterPopupPosition = value; }
		}

		#endregion
	}
}
