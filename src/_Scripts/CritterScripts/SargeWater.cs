/*
 * Describes one water-element creature type as fixed data: names, resource paths, effect and sound
 * lists, base stats, growth numbers, description text and three skills. Callers read it through
 * the ICritterTypeLookup properties. Many getters read Networking.CorporateSettings each time they
 * run and choose between two sets of numbers, so the same instance can answer differently if that
 * setting changes between reads. Array-valued getters build a new array on every read. Only the
 * popup position keeps per-instance state; every other setter discards the value it is given.
 */
using UnityEngine;

using JsonFx.Json;

namespace zalsario
{
    /// <summary>
    /// Implements ICritterTypeLookup without a constructor or shared fields, so any number of
    /// instances give the same answers, except for the popup position, which each instance holds
    /// separately.
    /// </summary>
    public class SargeWater : ICritterTypeLookup
    {

        public int typeStarRating
        {
            get { return 1; }
            // The setter is empty, so an assignment through the interface compiles but has no
            // effect and the next read still returns 1. The same holds for every property here
            // except batlleCritterPopupPosition.
            set { }
        }

        public string defaultName {
            get { return "Derp"; }
            set { }
        }
        public ELEMENT element {
            get { return ELEMENT.WATER; }
            set { }
        }
        public string abGOFileName {
            get { return "Critters/sarge"; }
            set { }
        }
        public string urlGameObject {
            get { return "Critters/sarge_water"; }
            set { }
        }
        public string urlIcon {
            get { return "bav_derp"; }
            set { }
        }
        /// <summary>
        /// A new three-element array is built on each read, so a caller that edits the returned
        /// array does not change what the next read returns.
        /// </summary>
        public string[] gfx {
            get { return new string[] { "SPARKLE", "WATER_PILLAR", "GFXPOISON"}; }
            set { }
        }
        /// <summary>
        /// Also rebuilt on each read. It holds three sound names, and a caller's edits to one copy
        /// never reach the next.
        /// </summary>
        public string[] sfx {
            get { return new string[] {"hit", "sparklesfx", "edt_waterpillar" }; }
            set { }
        }
        public string urlPortrait {
            get { return "BattlePortraits/bpt_derp"; }
            set { }
        }
        /// <summary>
        /// TELNOTIX or MIRIZO gives 925 and any other setting gives 550. Because the setting is
        /// checked on every call, a value cached before the setting changes can differ from a fresh
        /// read.
        /// </summary>
        public int hpDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 925;
                return 550;
            }
            set { }
        }
        public float powerDefault {
            get { return 1f; }
            set { }
        }
        /// <summary>
        /// Same two-way choice as hpDefault: 0 under TELNOTIX or MIRIZO, otherwise 75.
        /// </summary>
        public int vitDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 75;
            }
            set { }
        }
        /// <summary>
        /// The two branches differ sharply here: 60 under TELNOTIX or MIRIZO, but 1 for every other
        /// setting.
        /// </summary>
        public int strDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 60;
                return 1;
            }
            set { }
        }
        public int intDefault {
            get { return 50; }
            set { }
        }
        public int agiDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 120;
                return 30;
            }
            set { }
        }
        public int evasionDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 0; 
            }
            set { }
        }
        /// <summary>
        /// 3 under TELNOTIX or MIRIZO, 0 elsewhere, so the other settings start this type with no
        /// critical chance.
        /// </summary>
        public int criticalChanceDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 3;
                return 0;
            }
            set { }
        }
        /// <summary>
        /// 28 under TELNOTIX or MIRIZO, 15 otherwise.
        /// </summary>
        public int resistanceDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 28;
                return 15;
            }
            set { }
        }
        /// <summary>
        /// 90 versus 7, and protectionDefault below follows the same split with 80 versus 7.
        /// </summary>
        public int armorDefault {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 90;
                return 7;
            }
            set { }
        }
        public int protectionDefault {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 80;
                return 7; 
            }
            set { }
        }
        /// <summary>
        /// The TELNOTIX/MIRIZO branch returns 390 where other settings return 4, nearly a hundred
        /// times larger. Changing one branch does not touch the other.
        /// </summary>
        public int vitAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 390;
                return 4; 
            }
            set { }
        }
        public int strAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 10;
                return 0; 
            }
            set { }
        }
        public int intAffinity {
            get { 
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 10;
                return 4;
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
        /// Unlike the other affinities, this ignores the setting and always returns 20.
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
        /// 0 under TELNOTIX or MIRIZO, 120 otherwise. juvenilePoints (15) and maxAdultPoints (250)
        /// stay fixed under every setting.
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
            get { return "Beast"; }
            set { }
        }
        public string type {
            get { return "Derp"; }
            set { }
        }
        /// <summary>
        /// Checked in order: LANTEVIA or LANTEVIA_DEMO first, then TELNOTIX, and anything else
        /// falls to the last line. MIRIZO therefore gets the third text, even though the stat
        /// getters group it with TELNOTIX.
        /// </summary>
        public string description {
            get {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "One of the most loyal Creatures you can ever find. This beast is a good swimmer as well, known to have saved many from drowning.";
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "One of the most loyal Animonsters, this beast is a good swimmer as well, known to have saved many from drowning.";
                return "One of the most loyal Critters you can ever find. This beast is a good swimmer as well, known to have saved many from drowning.";
            }
            set { }
        }
        public CritterSkill[] skills {
            get {
                // Under TELNOTIX or MIRIZO each skill takes one extra trailing argument, an
                // expression string over ATK, DEF, EDEF and FURY. Read as plain arithmetic, Water
                // Clasp with ATK 100, DEF 40, EDEF 50 and FURY 2 gives (150 + 20 - 50) × (1 + 0.5)
                // = 180.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new CritterSkill[] {
                        new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 85, SKILL_DAMAGE_TYPE.PHYSICAL, 12,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Bite", "b_bite",
                            "Lunge at the enemy and munch on them. Deals neutral damage.", 0, "ATK - EDEF"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 140, SKILL_DAMAGE_TYPE.PHYSICAL, 7,
                            new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Water Clasp", "s_water_pillar",
                            "Grapple the enemy with a pounding whirlpool. Deals water damage.", 0, "( ( ( ATK * 1.5 ) + ( DEF * .5 ) - EDEF) * ( 1 + ( .25 * FURY ) ) )"),
                        new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f,
                            new SKILL_EFFECT[] {SKILL_EFFECT.POISON}, new string[][] {}, "Poison Fleas", "sp_sparkle",
                            "Spreads poisonous fleas to infect the enemy.", 100, ".2 * FURY")
                    };

                // Other settings use the constructor form without an expression string. They pass
                // 100 where the branch above passes 12, 7 and 4.5, and they mark the first two
                // skills MAGICAL instead of PHYSICAL.
                return new CritterSkill[] {
                        new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 85, SKILL_DAMAGE_TYPE.MAGICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Bite", "b_bite",
                                          "Lunge at the enemy and munch on them. Deals neutral damage.", 0 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 140, SKILL_DAMAGE_TYPE.MAGICAL, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[][] {}, "Water Clasp", "s_water_pillar",
                                          "Grapple the enemy with a pounding whirlpool. Deals water damage.", 0 ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 100,
                                          new SKILL_EFFECT[] {SKILL_EFFECT.POISON}, new string[][] {}, "Poison Fleas", "sp_sparkle",
                                          "Spreads poisonous fleas to infect the enemy.", 100 )
                    };
            }
            set { }
        }
        /// <summary>
        /// Built fresh on each read. The three triggers are listed in the same order as the skills
        /// array: basic, secondary, support.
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
        /// Six state names, rebuilt on every read like the other arrays.
        /// </summary>
        public string[] animStates {
            get { return new string[] {"sarge_idle", "sarge_hit", "sarge_slumping", "sarge_basic", "sarge_secondary", "sarge_casting"}; }
            set { }
        }
        public string critterSize {
            get { return "small"; }
            set { }
        } 

        /// <summary>
        /// The only mutable state in the class. Each new instance starts at (-0.43, 1.69) and keeps
        /// whatever value is later assigned to it.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( -0.43f, 1.69f );
        public Vector2 batlleCritterPopupPosition {
            get { return _batlleCritterPopupPosition; }
            set { _batlleCritterPopupPosition = value; }
        }
    }
}
