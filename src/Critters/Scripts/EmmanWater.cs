/*
 * Defines a water-element bug critter as an ICritterTypeLookup entry whose properties return fixed
 * data. Most numeric getters check Networking.CorporateSettings against the same two values on
 * each call and pick between two hard-coded numbers, while the star rating, intelligence and
 * evasion stay constant. It reuses the asset bundle name, popup start position, size and animation
 * state names of EmmanFire, and its own values differ from EmmanFire only in some numbers, text
 * and skill details. Arrays are new on each read, and only the popup position can be written.
 */
using UnityEngine;
namespace zalsario
{
    /// <summary>
    /// Every setter except the popup position's is empty, so assigning to these properties has no
    /// effect.
    /// </summary>
    public class EmmanWater : ICritterTypeLookup
    {
        /// <summary>
        /// Same starting vector as EmmanFire, (0.15, 3.49), held separately for each instance.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2(0.15f, 3.49f); // critter popup position in battle scene

        #region ICritterTypeLookup members

        /// <summary>
        /// Fixed at 4 for every setting, whereas EmmanFire returns 4 only under the two tested
        /// settings.
        /// </summary>
        public int typeStarRating
        {
            get { return 4; }
            set { }
        }
        public string defaultName { get { return "Dipper"; } set { } }
        public ELEMENT element { get { return ELEMENT.WATER; } set { } }
        /// <summary>
        /// Bundle name matches EmmanFire's while urlGameObject ends in _w, so the two critters
        /// share a bundle but name different objects.
        /// </summary>
        public string abGOFileName { get { return "Critters/ehman_e"; } set { } }
		public string urlGameObject { get { return "Critters/ehman_w"; } set { } }
		public string urlIcon { get { return "bav_dipper"; } set { } }
        /// <summary>
        /// Five effect keys returned in a new array per call; the trailing comma adds no element.
        /// </summary>
        public string[] gfx { get { return new [] {
				"WATER_BALL",
				"BEAM_UP",
				"BLAST",
				"WATER_PILLAR",
				"DIG_EARTH",
			};
		} set { } }
		public string[] sfx { get { return new [] {
				"hit",
				"edt_waterpillar",
				"sp_beamupsfx",
				"sfx_waterball",
				"boulder_bullets",
			};
		} set { } }
		public string urlPortrait { get { return "BattlePortraits/bpt_dipper"; } set { } }
        /// <summary>
        /// Example: 1150 under either tested setting, 645 under any other.
        /// </summary>
        public int hpDefault
        {
            get
            {
                // This two-value test recurs in most getters below; a setting added to the group
                // has to be listed in each of them.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 1150;
                return 645;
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
                return 80;
            }
            set
            {
            }
        }
        public int strDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 120;
                return 1;
            }
            set
            {
            }
        }
        /// <summary>
        /// Constant 80 under every setting.
        /// </summary>
        public int intDefault { get { return 80; } set { } }
        public int agiDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 200;
                return 55;
            }
            set
            {
            }
        }
        /// <summary>
        /// Evasion is constant 5 here, while EmmanFire branches between 0 and 5.
        /// </summary>
        public int evasionDefault { get { return 5; } set { } }
        /// <summary>
        /// A small split: 4 under the tested settings, 5 otherwise.
        /// </summary>
        public int criticalChanceDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 4;
                return 5;
            }
            set
            {
            }
        }
        public int resistanceDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 24;
                return 30;
            }
            set
            {
            }
        }
        /// <summary>
        /// Armour and protection both drop to 30 by default, against 100 and 130 under the tested
        /// settings.
        /// </summary>
        public int armorDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 100;
                return 30;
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
                    return 130;
                return 30;
            }
            set
            {
            }
        }
        /// <summary>
        /// Vitality affinity is 645 under the tested settings and 6 otherwise.
        /// </summary>
        public int vitAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 645;
                return 6;
            }
            set
            {
            }
        }
        /// <summary>
        /// Default 0, meaning no strength affinity, and 20 under the tested settings.
        /// </summary>
        public int strAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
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
                    return 20;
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
                    return 50;
                return 6;
            }
            set
            {
            }
        }
        /// <summary>
        /// Defense affinity: 50 under the tested settings, 16 by default.
        /// </summary>
        public int defAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 50;
                return 16;
            }
            set
            {
            }
        }
        public int juvenilePoints { get { return 15; } set { } }
        /// <summary>
        /// adultPoints returns 0 under the tested settings instead of 120; juvenilePoints and
        /// maxAdultPoints are the same under every setting.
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
        public string type { get { return "Dipper"; } set { } }
        /// <summary>
        /// Checks run in order, so the first two settings get the first text, the next one gets the
        /// second text, and any other value reaches the closing string.
        /// </summary>
        public string description
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "A neat-freak bug Creature. It almost always washes something whenever it deems necessary, often resulting to an even bigger mess.";
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "A neat-freak Animonster. It's almost always washing something - often resulting in a bigger mess.";
                return "A neat-freak bug Critter. It tries to wash everything but often results in a bigger mess.";
            }
            set
            {
            }
        }
        /// <summary>
        /// Rebuilds one of two skill arrays per read; entry order basic, secondary, support matches
        /// skillTriggers.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                // The first two skills here use floats 14.0 and 7.0 with formula strings; Hunker
                // Down uses 4.5 and STONESKIN.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 110 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 14.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Water Cannon", "b_water_ball", "Blast the enemy with a magical energy of high-pressured water. Deals water damage.", 20, "ATK - EDEF" ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 155 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 7.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{}, "Water Vortex", "s_water_pillar", "Sink into the ground to blast the enemy with a tsunami from below. Deals water damage.", 0, "( ( ATK * 1.5 )  + ( DEF * .75 ) - EDEF ) * ( 1 + ( .2 * FURY ) )" ),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.STONESKIN}, new string[][]{ }, "Hunker Down", "sp_beam_up",  "Take a defensive stance that increases resistance from status effects.", 100, ".2 * FURY" )
					  };
                // In the default set Water Cannon carries ADDLE rather than NONE and keeps its
                // trailing 20, every float is 100, no formula strings are passed, and Hunker Down
                // carries VIGOR.
                return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 110 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.ADDLE}, new string[][]{ }, "Water Cannon", "b_water_ball", "Blast the enemy with a magical energy of high-pressured water. Deals water damage.", 20 ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 155 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Water Vortex", "s_water_pillar", "Sink into the ground to blast the enemy with a tsunami from below. Deals water damage." ),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.VIGOR}, new string[][]{ }, "Hunker Down", "sp_beam_up",  "Take a defensive stance that increases resistance from status effects.", 100 )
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
                // Ordered to match the skill entries above, basic first.
                return new string[] { "do_basic", "do_secondary", "do_support" };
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
        public string[] animStates
        {
            get
            {
                // Identical to EmmanFire's state list, including the _F suffix; the first three
                // follow otherAnimTriggers and the last three follow skillTriggers.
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
        public string critterSize { get { return "medium"; } set { } }

        /// <summary>
        /// Reads and writes go through _batlleCritterPopupPosition, so this is the one property
        /// where a set value persists.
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
