/*
 * Defines one water-element plant creature type as read-only data for ICritterTypeLookup: names,
 * asset paths, effect and sound lists, base stats, affinities, description and a three-skill set.
 * Stat getters test Networking.CorporateSettings whenever they run, so TELNOTIX or MIRIZO gets one
 * set of numbers and all other settings another. Every array comes back newly built, so editing a
 * returned array affects only that copy. Only the popup position can be changed; the other setters
 * leave the returned values untouched.
 */
using UnityEngine;

using JsonFx.Json;

namespace zalsario
{
    /// <summary>
    /// Besides the popup position there is no instance state, so any two instances return the same
    /// data.
    /// </summary>
    public class Tomato2Water : ICritterTypeLookup
    {

        public int typeStarRating
        {
            get { return 1; }
            // The setter does nothing, so reads keep returning 1 after any assignment. The pattern
            // repeats for every property except batlleCritterPopupPosition.
            set { }
        }

        public string defaultName {
            get { return "Volbur"; }
            set { }
        }
        public ELEMENT element {
            get { return ELEMENT.WATER; }
            set { }
        }
        public string abGOFileName {
            get { return "Critters/tomato_earth"; }
            set { }
        }
        public string urlGameObject {
            get { return "Critters/tomato_water"; }
            set { }
        }
        public string urlIcon {
            get { return "bav_volbur"; }
            set { }
        }
        public string[] gfx {
            // Rebuilt on each read, so a caller's changes to this three-entry array do not carry
            // over.
            get { return new string[] {"WATER_BULLETS", "BURST_AURA", "DUST_SMOKE"}; }
            set { }
        }
        public string[] sfx {
            // Also a new three-entry array per read.
            get { return new string[] {"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx" }; }
            set { }
        }
        public string urlPortrait {
            get { return "BattlePortraits/bpt_volbur"; }
            set { }
        }
        /// <summary>
        /// 925 under TELNOTIX or MIRIZO and 405 for any other setting, read afresh on each call.
        /// </summary>
        public int hpDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 925;
                return 405;
            }
            set { }
        }
        public float powerDefault {
            get { return 1f; }
            set { }
        }
        public int vitDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 40;
            }
            set { }
        }
        /// <summary>
        /// 50 versus 45.
        /// </summary>
        public int strDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 50;
                return 45;
            }
            set { }
        }
        /// <summary>
        /// A fixed 10, with no setting check.
        /// </summary>
        public int intDefault {
            get { return 10; }
            set { }
        }
        /// <summary>
        /// 130 versus 70.
        /// </summary>
        public int agiDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 130;
                return 70;
            }
            set { }
        }
        /// <summary>
        /// 0 under TELNOTIX or MIRIZO, 20 under every other setting.
        /// </summary>
        public int evasionDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 20; 
            }
            set { }
        }
        /// <summary>
        /// 6 versus 5.
        /// </summary>
        public int criticalChanceDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 6;
                return 5;
            }
            set { }
        }
        public int resistanceDefault {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 22;
                return 15; 
            }
            set { }
        }
        /// <summary>
        /// 80 versus 5, and protectionDefault next uses 90 versus 5 under the same condition.
        /// </summary>
        public int armorDefault {
           get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 80;
                return 5;
            }
            set { }
        }
        public int protectionDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 90;
                return 5;
            }
            set { }
        }
        /// <summary>
        /// 360 under TELNOTIX or MIRIZO against 4 elsewhere.
        /// </summary>
        public int vitAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 360;
                return 4;
            }
            set { }
        }
        public int strAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 10;
                return 4;
            }
            set { }
        }
        /// <summary>
        /// 10 versus 0, so the other settings give this type no int affinity.
        /// </summary>
        public int intAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 10;
                return 0; 
            }
            set { }
        }
        public int agiAffinity {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
                return 4; 
            }
            set { }
        }
        /// <summary>
        /// Always 20, independent of the setting.
        /// </summary>
        public int defAffinity {
            get { return 20; }
            set { }
        }
        public int juvenilePoints {
            get { return 15; }
            set { }
        }
        /// <summary>
        /// 0 under TELNOTIX or MIRIZO, 120 otherwise. Juvenile and maximum adult points are fixed
        /// at 15 and 250.
        /// </summary>
        public int adultPoints {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 120; 
            }
            set { }
        }
        public int maxAdultPoints {
            get { return 250; }
            set { }
        }
        public string family {
            get { return "Plant"; }
            set { }
        }
        public string type {
            get { return "Volbur"; }
            set { }
        }
        /// <summary>
        /// LANTEVIA or LANTEVIA_DEMO is tested first, then TELNOTIX, which gets a shorter sentence.
        /// All remaining settings, MIRIZO among them, fall through to the last string.
        /// </summary>
        public string description {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "This plant Creature becomes violent if it doesn't get watered enough. Fortunately, it calms down quickly when you do water it.";
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "This plant Animonster becomes violent if it doesn't get watered. Fortunately, it calms down quickly.";
                return "This plant Critter becomes violent if it doesn't get watered enough. Fortunately, it calms down quickly when you do water it.";
            }
            set { }
        }
        public CritterSkill[] skills {
            get {
                // Each skill here ends with an expression string. Read as arithmetic, Water
                // Pellets with ATK 80, SPD 40, EDEF 30 and FURY 1 gives (120 + 40 - 30) × 1.2 =
                // 156. Unlike the other skills, Water Pellets passes 35 rather than 0 before its
                // expression.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new CritterSkill[] {
                        new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 12,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Pound", "b_strike",
                            "Drop on the enemy to inflict pain. Deals water damage.", 0, "ATK - EDEF"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 145, SKILL_DAMAGE_TYPE.PHYSICAL, 7,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Water Pellets", "s_water_bullets",
                            "Spit water pellets towards the enemy. Deals water damage.", 35, "( ( ( ATK * 1.5 )  + SPD  - EDEF) * ( 1 + ( .2 * FURY ) ) )"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f,
                            new SKILL_EFFECT[] {SKILL_EFFECT.ALERT}, new string[][] {}, "Acceleration", "sp_burst_aura",
                            "Heighten senses to increase the rate of evasion.", 100, ".2 * FURY")
                    };

                // Other settings build the same three skills without expression strings and with
                // 100 in place of 12, 7 and 4.5. The basic skill's 95 and Water Pellets' 145 and
                // 35 match the branch above.
                return new CritterSkill[] {
                        new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Pound", "b_strike",
                                          "Drop on the enemy to inflict pain. Deals water damage.", 0 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 145, SKILL_DAMAGE_TYPE.PHYSICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Water Pellets", "s_water_bullets",
                                          "Spit water pellets towards the enemy. Deals water damage.", 35 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.ALERT}, new string[][] {}, "Acceleration", "sp_burst_aura",
                                          "Heighten senses to increase the rate of evasion.", 100 )
                    };
            }
            set { }
        }
        /// <summary>
        /// Newly built on each read and ordered like the skills array: basic, secondary, support.
        /// </summary>
        public string[] skillTriggers {
            get { return new string[] {"do_basic", "do_secondary", "do_support" }; }
            set { }
        }
        public string[] otherAnimTriggers {
            get { return new string[] {"do_idle", "do_hit", "is_slumping" }; }
            set { }
        }
        /// <summary>
        /// Six animation state names, returned as a fresh array on every read.
        /// </summary>
        public string[] animStates {
            get { return new string[] {"idle animation", "tom_hit_wtr", "tom_slump_wtr", "tom_atk1", "tom_atk2_wtr", "tom_sup_wtr"}; }
            set { }
        }
        public string critterSize {
            get { return "small"; }
            set { }
        }

        /// <summary>
        /// The only mutable state. Each instance begins at (0.25, 2.02) and keeps any value
        /// assigned through the property below.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( 0.25f, 2.02f );
        public Vector2 batlleCritterPopupPosition {
            get { return _batlleCritterPopupPosition; }
            set { _batlleCritterPopupPosition = value; }
        }
    }
}
