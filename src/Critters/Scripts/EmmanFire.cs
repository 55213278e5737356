/*
 * Describes a fire-element bug critter for ICritterTypeLookup as a set of constant-returning
 * properties. Almost every numeric getter, including the star rating, tests
 * Networking.CorporateSettings against the same two values on each read and picks one of two
 * hard-coded numbers. The description uses a separate three-way check, and the skills getter
 * builds one of two whole skill arrays. Arrays are rebuilt on each call. The battle popup position
 * is the only stored, writable value.
 */
using UnityEngine;
namespace zalsario
{
    /// <summary>
    /// Setters on every property except batlleCritterPopupPosition are empty, so writes are ignored
    /// and reads always come from the getters.
    /// </summary>
    public class EmmanFire : ICritterTypeLookup
    {
        /// <summary>
        /// Backing field for the popup position, starting at (0.15, 3.49); EmmanWater starts from
        /// the same vector.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2(0.15f,3.49f); // critter popup position in battle scene

        #region ICritterTypeLookup members

        /// <summary>
        /// The star rating depends on the setting here: 4 under the two tested settings and 3
        /// otherwise.
        /// </summary>
        public int typeStarRating
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 4;
                return 3;
            }
            set
            {
            }
        }
        public string defaultName { get { return "Ryker"; } set { } }
        public ELEMENT element { get { return ELEMENT.FIRE; } set { } }
        /// <summary>
        /// The bundle name ends in _e while urlGameObject ends in _f, so the two fields name
        /// different assets; EmmanWater uses the same bundle name.
        /// </summary>
        public string abGOFileName { get { return "Critters/ehman_e"; } set { } }
		public string urlGameObject { get { return "Critters/ehman_f"; } set { } }
		public string urlIcon { get { return "bav_ryker"; } set { } }
        /// <summary>
        /// Six effect keys in a fresh array each call; a trailing comma inside the initializer is
        /// legal C# and adds no empty element.
        /// </summary>
        public string[] gfx { get { return new [] {
				"FIRE_DAMAGE",
				"FIRE_BALL",
				"BEAM_UP",
				"BLAST",
				"FIRE_PILLAR",
				"DIG_EARTH",
			};
		} set { } }
		/// <summary>
		/// Five sound keys, built anew on every read so callers cannot alter the shared list.
		/// </summary>
		public string[] sfx { get { return new [] {
				"hit",
				"edt_firepillar",
				"sfx_fireball",
				"sp_beamupsfx",
				"boulder_bullets",
			};
		} set { } }
		public string urlPortrait { get { return "BattlePortraits/bpt_ryker"; } set { } }
        /// <summary>
        /// Example of the branch: under either tested setting the result is 1080, and under any
        /// other setting it is 545.
        /// </summary>
        public int hpDefault
        {
            get
            {
                // The same two-value test is repeated in most getters below; a setting meant to
                // join this group must be added to every copy.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 1080;
                return 545;
            }
            set
            {
            }
        }
        public float powerDefault { get { return 1.0f; } set { } }
        public int vitDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 65;
            }
            set
            {
            }
        }
        /// <summary>
        /// Strength moves from 1 by default to 160 under the tested settings, the largest
        /// proportional swing among the base stats.
        /// </summary>
        public int strDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 160;
                return 1;
            }
            set
            {
            }
        }
        /// <summary>
        /// Constant 65 under every setting, so intelligence ignores the setting check used by its
        /// neighbours.
        /// </summary>
        public int intDefault { get { return 65; } set { } }
        public int agiDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 110;
                return 50;
            }
            set
            {
            }
        }
        /// <summary>
        /// Under the tested settings this returns 635, far above the other affinities in that
        /// branch; the default is 6.
        /// </summary>
        public int vitAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 635;
                return 6;
            }
            set
            {
            }
        }
        /// <summary>
        /// Returns 0 by default, meaning no strength affinity, and 50 under the tested settings.
        /// </summary>
        public int strAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 50;
                return 0;
            }
            set
            {
            }
        }
        public int intAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 50;
                return 6;
            }
            set
            {
            }
        }
        public int agiAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
                return 6;
            }
            set
            {
            }
        }
        /// <summary>
        /// Unlike DirinHoly, defense affinity branches here: 20 under the tested settings, 16
        /// otherwise.
        /// </summary>
        public int defAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
                return 16;
            }
            set
            {
            }
        }
        public int evasionDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 5;
            }
            set
            {
            }
        }
        public int criticalChanceDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 3;
                return 10;
            }
            set
            {
            }
        }
        /// <summary>
        /// Resistance is lower under the tested settings, 23 against 40, while armour and
        /// protection rise there.
        /// </summary>
        public int resistanceDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 23;
                return 40;
            }
            set
            {
            }
        }
        public int armorDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 140;
                return 15;
            }
            set
            {
            }
        }
        public int protectionDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 210;
                return 15;
            }
            set
            {
            }
        }
        public int juvenilePoints { get { return 15; } set { } }
        /// <summary>
        /// 0 under the tested settings and 120 otherwise; juvenilePoints and maxAdultPoints do not
        /// branch.
        /// </summary>
        public int adultPoints
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 120;
            }
            set
            {
            }
        }
        public int maxAdultPoints { get { return 600; } set { } }
        public string family { get { return "Bug"; } set { } }
        public string type { get { return "Ryker"; } set { } }
        /// <summary>
        /// Ordered checks: the first two settings get the first text, the next setting gets the
        /// shortened text, and all remaining settings get the last string.
        /// </summary>
        public string description
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "This bug Creature is one that has very little sense of humor. Hot-headed and ready to blast anything that would make it angry.";
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "This Animonster has very little sense of humor. Hot-headed and ready to blast anything.";
                return "This bug Critter is one that has very little sense of humor. Hot-headed and ready to blast anything that would make it angry.";
            }
            set
            {
            }
        }
        /// <summary>
        /// Builds one of two three-skill arrays on each read, ordered basic, secondary, support to
        /// line up with skillTriggers.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                // This branch adds a formula string to every skill and uses floats of 14.0, 7.0
                // and 4.5; Hunker Down carries STONESKIN here.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 115 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 14.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Fire Cannon", "b_fire_ball", "Blast the enemy with a magical energy of compressed fire. Deals fire damage.", 0, "ATK - EDEF" ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 150 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 7.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{}, "Fire Vortex", "s_fire_pillar", "Sink into the ground to blast the enemy with an eruption from below. Deals fire damage.", 0, "( ( ATK * 1.5 )  + ( DEF * .75 ) - EDEF ) * ( 1 + ( .2 * FURY ) )" ),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.STONESKIN}, new string[][]{ }, "Hunker Down", "sp_beam_up",  "Take a defensive stance that increases resistance from status effects.", 100, ".2 * FURY" )
					};
                // In the default branch the float argument is 100 for every skill, no formula
                // string is passed, and Hunker Down carries VIGOR instead of STONESKIN; only
                // Hunker Down passes the trailing integer.
                return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 115 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Fire Cannon", "b_fire_ball", "Blast the enemy with a magical energy of compressed fire. Deals fire damage." ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 150 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Fire Vortex", "s_fire_pillar", "Sink into the ground to blast the enemy with an eruption from below. Deals fire damage." ),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.VIGOR}, new string[][]{ }, "Hunker Down", "sp_beam_up",  "Take a defensive stance that increases resistance from status effects.", 100 )
					};
            }
            set
            {
            }
        }
        public string[] skillTriggers
        {
            get
            {
                // Same three triggers in the same order as the skill entries, so index 0 pairs
                // with the basic skill.
                return new string[] { "do_basic", "do_secondary", "do_support"};
            }
            set
            {
            }
        }
        public string[] otherAnimTriggers
        {
            get
            {
                return new string[] {
					"do_idle",
					"do_hit",
					"is_slumping"
				};
            }
            set
            {
            }
        }
        /// <summary>
        /// Idle, hit and slump come first to follow otherAnimTriggers, then the two attacks and the
        /// support state follow skillTriggers; EmmanWater returns an identical list.
        /// </summary>
        public string[] animStates
        {
            get
            {
                return new string[] {
					"ehm_idl_F",
					"ehm_hit_F",
					"ehm_slmp_F",
					"ehm_attack1_F",
					"ehm_atk2_F",
					"ehm_sup_F"
				};
            }
            set
            {
            }
        }
        /// <summary>
        /// Reported as medium, while DirinHoly reports small.
        /// </summary>
        public string critterSize { get { return "medium"; } set { } }
        /// <summary>
        /// The setter writes the backing field, so unlike the other properties a written position
        /// is returned by later reads on this instance.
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
