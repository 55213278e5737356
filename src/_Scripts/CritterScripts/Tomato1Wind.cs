/*
 * Describes one wind-element plant creature type as constant data behind ICritterTypeLookup:
 * display names, resource paths, effect and sound names, base stats, affinities, text and three
 * skills. Most numeric getters check Networking.CorporateSettings on every read and return one
 * value for TELNOTIX or MIRIZO and another for every other setting. Arrays, including the skills,
 * are created anew on each read, so callers never share or alter stored copies. Apart from the
 * popup position, every setter ignores its value.
 */
using UnityEngine;

using JsonFx.Json;

namespace zalsario
{
    /// <summary>
    /// Holds no state besides the popup position, so separate instances agree on all other
    /// properties.
    /// </summary>
    public class Tomato1Wind : ICritterTypeLookup
    {

        public int typeStarRating
        {
            get { return 1; }
            // Empty setter: assigning through the interface is accepted and dropped, and the next
            // read still gives 1. Every property but batlleCritterPopupPosition behaves this way.
            set { }
        }

        public string defaultName {
            get { return "Feebur"; }
            set { }
        }
        public ELEMENT element {
            get { return ELEMENT.WIND; }
            set { }
        }
        public string abGOFileName {
            get { return "Critters/tomato_earth"; }
            set { }
        }
        public string urlGameObject {
            get { return "Critters/tomato_wind1"; }
            set { }
        }
        public string urlIcon {
            get { return "bav_feebur"; }
            set { }
        }
        public string[] gfx {
            // Returns a new three-element array each time, so changes a caller makes to it are not
            // seen by the next read.
            get { return new string[] {"WIND_BULLETS", "BURST_AURA", "DUST_SMOKE"}; }
            set { }
        }
        public string[] sfx {
            // Also rebuilt per read, with three sound names.
            get { return new string[] {"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx" }; }
            set { }
        }
        public string urlPortrait {
            get { return "BattlePortraits/bpt_feebur"; }
            set { }
        }
        public int hpDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 855;
                return 855;
            }
            set { }
        }
        public float powerDefault {
            get { return 1f; }
            set { }
        }
        /// <summary>
        /// 0 under TELNOTIX or MIRIZO, 35 otherwise. The setting is read during each call rather
        /// than once.
        /// </summary>
        public int vitDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 35;
            }
            set { }
        }
        public int strDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 50;
                return 50;
            }
            set { }
        }
        /// <summary>
        /// Fixed at 1 with no setting check, unlike strDefault and agiDefault around it.
        /// </summary>
        public int intDefault {
            get { return 1; }
            set { }
        }
        /// <summary>
        /// 150 under TELNOTIX or MIRIZO, 70 otherwise.
        /// </summary>
        public int agiDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 150;
                return 70;
            }
            set { }
        }
        /// <summary>
        /// The TELNOTIX/MIRIZO branch gives 0, and every other setting gives 20.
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
        /// 7 versus 5.
        /// </summary>
        public int criticalChanceDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 7;
                return 5;
            }
            set { }
        }
        public int resistanceDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
                return 15;
            }
            set { }
        }
        /// <summary>
        /// 100 versus 2, and protectionDefault just below uses 120 versus 2 with the same
        /// condition.
        /// </summary>
        public int armorDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 100;
                return 2;
            }
            set { }
        }
        public int protectionDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 120;
                return 2;
            }
            set { }
        }
        /// <summary>
        /// 360 under TELNOTIX or MIRIZO against 4 elsewhere, so the two configurations are far
        /// apart on this value.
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
        /// 20 versus 0, so outside TELNOTIX and MIRIZO this type gets no int affinity.
        /// </summary>
        public int intAffinity {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 20;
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
        /// Always 10, whatever the setting.
        /// </summary>
        public int defAffinity {
            get { return 10; }
            set { }
        }
        public int juvenilePoints {
            get { return 15; }
            set { }
        }
        /// <summary>
        /// 0 under TELNOTIX or MIRIZO, 120 otherwise. The juvenile and maximum adult points stay
        /// fixed at 15 and 250.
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
            get { return "Feebur"; }
            set { }
        }
        /// <summary>
        /// LANTEVIA and LANTEVIA_DEMO are checked first, then TELNOTIX, and every other setting,
        /// MIRIZO included, gets the last string.
        /// </summary>
        public string description {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "This plant Creature is more vicious than the venus fly trap. It literally bites!";
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "This plant Animonster is more vicious than the venus fly trap. It literally bites!";
                return "This plant Critter is more vicious than the venus fly trap. It bites!";
            }
            set { }
        }
        public CritterSkill[] skills {
            get {
                // This branch passes a trailing expression string to each skill. Read as
                // arithmetic, Wind Pellets with ATK 100, SPD 60, EDEF 50 and FURY 2 gives (150 +
                // 60 - 50) × (1 + 0.4) = 224. Acceleration's ".2 * FURY" gives 0.4 at FURY 2.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new CritterSkill[] {
                        new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 85, SKILL_DAMAGE_TYPE.PHYSICAL, 12,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Pound", "b_strike",
                            "Drop on the enemy to inflict pain. Deals wind damage.", 0, "ATK - EDEF"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 140, SKILL_DAMAGE_TYPE.PHYSICAL, 7,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Wind Pellets", "s_wind_bullets",
                            "Spit wind darts towards the enemy. Deals wind damage.", 0, "( ( ( ATK * 1.5 )  + SPD  - EDEF) * ( 1 + ( .2 * FURY ) ) )"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f,
                            new SKILL_EFFECT[] {SKILL_EFFECT.ALERT}, new string[][] {}, "Acceleration", "sp_burst_aura",
                            "Heighten senses to increase the rate of evasion.", 100, ".2 * FURY")
                    };

                // Other settings use the shorter constructor form, passing 100 instead of 12, 7
                // and 4.5. The trailing comma after the third element is legal C#, so the array
                // still has three skills.
                return new CritterSkill[] {
                        new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 85, SKILL_DAMAGE_TYPE.PHYSICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Pound", "b_strike",
                                          "Drop on the enemy to inflict pain. Deals wind damage.", 0 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 140, SKILL_DAMAGE_TYPE.PHYSICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Wind Pellets", "s_wind_bullets",
                                          "Spit wind darts towards the enemy. Deals wind damage.", 0 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.ALERT}, new string[][] {}, "Acceleration", "sp_burst_aura",
                                          "Heighten senses to increase the rate of evasion.", 100 ),
                };
            }
            set { }
        }
        /// <summary>
        /// A new array each read, in the same basic, secondary, support order as the skills.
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
        /// Six animation state names, rebuilt on every read.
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
        /// The only field. It starts at (0.25, 2.02) for each new instance and changes only through
        /// the setter below.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( 0.25f, 2.02f );
        public Vector2 batlleCritterPopupPosition {
            get { return _batlleCritterPopupPosition; }
            set { _batlleCritterPopupPosition = value; }
        }
    }
}
