/*
 * Supplies the fixed lookup data for one holy-element critter type through ICritterTypeLookup:
 * names, element, asset, effect and animation names, base stats, affinities, description text and
 * three skills. Most stat getters branch on Networking.CorporateSettings, which is read on every
 * call, so results follow that setting's current value. The setters are empty and ignore
 * assignments, except for the battle popup position, the only per-instance state. Array getters
 * return a newly built array each time.
 */
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// The empty constructor leaves the instance usable at once; no getter relies on an earlier
    /// call or on any order of reads.
    /// </summary>
    public class KentoidHoly : ICritterTypeLookup
    {
        #region ICritterTypeLookup
        /// <summary>
        /// Starting popup offset, held per instance and changed only through
        /// batlleCritterPopupPosition. As a Vector2 struct it is returned by copy, so changes to a
        /// returned value do not reach this field.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( -0.15f, 3.44f );

        public KentoidHoly()
        {

        }


        /// <summary>
        /// Unlike most getters here, the star rating has no settings branch and is 4 for every
        /// setting. The empty setter throws away any assigned rating.
        /// </summary>
        public int typeStarRating
        {
            get
            {
                return 4;
            }
            set { }
        }

        /// <summary>
        /// defaultName and type both return "Voltair" from separate constants, so they must be
        /// edited together to stay equal.
        /// </summary>
        public string defaultName
        {
            get { return "Voltair"; }
            set { }
        }

        public ELEMENT element
        {
            get { return ELEMENT.HOLY; }
            set { }
        }

        public string abGOFileName
        {
            get { return "Critters/kentoid_earth"; }
            set { }
        }

        public string urlGameObject
        {
            get { return "Critters/kentoid_holy"; }
            set { }
        }


        public string urlIcon
        {
            get { return "bav_voltair"; }
            set { }
        }



        /// <summary>
        /// gfx and sfx each return a new three-name array per call, so a caller that edits one
        /// result cannot affect later callers.
        /// </summary>
        public string[] gfx
        {
            get
            {
                return new string[] { "BURST_AURA", "LIGHTNING", "STUN_HALO" };
            }
            set { }
        }

        public string[] sfx
        {
            get
            {
                return new string[] { "hit", "edt_earthpillar", "sp_burstaura_sfx" };
            }
            set { }
        }

        public string urlPortrait
        {
            get { return "BattlePortraits/bpt_voltair"; }
            set { }
        }



        /// <summary>
        /// Each base stat returns its first value under the TELNOTIX or MIRIZO setting and its
        /// second under any other. For example hpDefault is 1060 against 675, strDefault 150
        /// against 75 and agiDefault 160 against 40.
        /// </summary>
        public int hpDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 1060;
                else
                    return 675;
            }
            set { }
        }
        /// <summary>
        /// powerDefault and intDefault have no branch and give 1.00f and 1 under every setting.
        /// </summary>
        public float powerDefault { get { return 1.00f; } set { } }
        public int vitDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 100;
            }
            set { }
        }
        public int strDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 150;
                else
                    return 75;
            }
            set { }
        }
        public int intDefault { get { return 1; } set { } }
        public int agiDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 160;
                else
                    return 40;
            }
            set { }
        }
        /// <summary>
        /// Under TELNOTIX or MIRIZO, evasionDefault goes from 5 to 0 and criticalChanceDefault from
        /// 5 to 6.
        /// </summary>
        public int evasionDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 5;
            }
            set { }
        }
        public int criticalChanceDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 6;
                else
                    return 5;
            }
            set { }
        }
        public int resistanceDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 28;
                else
                    return 30;
            }
            set { }
        }
        /// <summary>
        /// Under TELNOTIX or MIRIZO, armorDefault grows from 30 to 200 and protectionDefault from
        /// 30 to 130, while resistanceDefault moves from 30 to 28.
        /// </summary>
        public int armorDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 200;
                else
                    return 30;
            }
            set { }
        }
        public int protectionDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 130;
                else
                    return 30;
            }
            set { }
        }

        /// <summary>
        /// The affinities use the same two-way split. Under TELNOTIX or MIRIZO, strAffinity and
        /// defAffinity are 50 and intAffinity and agiAffinity are 20. Under other settings,
        /// intAffinity is 0 and the rest are 7 or 16.
        /// </summary>
        public int vitAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 666;
                else
                    return 7;
            }
            set { }
        }
        public int strAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 50;
                else
                    return 7;
            }
            set { }
        }
        public int intAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 20;
                else
                    return 0;
            }
            set { }
        }
        public int agiAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 20;
                else
                    return 7;
            }
            set { }
        }
        public int defAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 50;
                else
                    return 16;
            }
            set { }
        }

        /// <summary>
        /// juvenilePoints stays 15 and maxAdultPoints 600 for all settings. adultPoints is 120,
        /// except under TELNOTIX or MIRIZO, where it is 0.
        /// </summary>
        public int juvenilePoints { get { return 15; } set { } }
        public int adultPoints
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 120;
            }
            set { }
        }

        public int maxAdultPoints { get { return 600; } set { } }

        public string family { get { return "Beast"; } set { } }

        public string type { get { return "Voltair"; } set { } }

        /// <summary>
        /// Checks LANTEVIA or LANTEVIA_DEMO first, then TELNOTIX, then falls back. MIRIZO therefore
        /// gets the fallback text here, even though it shares TELNOTIX's branch in the stat and
        /// skill getters.
        /// </summary>
        public string description
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
                    return "Despite this inorganic Creature's hard exterior, it's quite gentle. It uses its build to help with the heavy lifting.";
                else if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
                {
                    return "Despite this Animonster's hard shell, it is quite gentle. It's size helps with the heavy lifting.";
                }
                else
                    return "Despite this inorganic Critter's hard exterior, it's quite gentle. It uses its build to help with the heavy lifting.";
            }
            set { }
        }

        /// <summary>
        /// Creates three new CritterSkill objects per call, ordered basic, secondary, support to
        /// line up with skillTriggers. All three pass ELEMENT.HOLY, including the basic skill. The
        /// branches share names, asset keys, effects and the values 100, 150 and 0, and differ in
        /// the float after the damage type and in the formula string.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                {
                    // This branch passes 12.0f, 7.0f and 4.5f and full formula text. Read as plain
                    // arithmetic, the Holy Combo text with ATK 100, DEF 40, PROT 20, EDEF 30 and
                    // FURY 2 gives (100 + 30 + 15 - 30) * 1.4 = 161. Only Stagger Spell passes a
                    // non-empty nested array, holding one inner array of two strings, in both
                    // branches.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.HOLY, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 12.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Jab Straight", "b_strike", "Delivers a double punch combo using its giant fists. Deals holy damage.", 0, "ATK - EDEF", 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.HOLY, 150, SKILL_DAMAGE_TYPE.PHYSICAL , 7.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Holy Combo", "s_holy_pillar", "Deliver a smash and an uppercut. Deals holy damage.", 0, " ( ATK + ( DEF * .75 ) + ( PROT * .75 ) - EDEF ) * ( 1 + ( .2 * FURY ) )", 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.HOLY, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f , new SKILL_EFFECT[] { SKILL_EFFECT.STUN }, new string[][] { new string[] {"all", "eob"} }, "Stagger Spell", "sp_burst_aura", "A prayer that may stun the enemy.", 75, ".2 * FURY", 1.0f  )
                	};
                }
                else
                {
                    // Other settings pass 100.0f in every float position and string.Empty for
                    // every formula, while keeping the 0, 0 and 75 integer values and Stagger
                    // Spell's nested array.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.HOLY, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Jab Straight", "b_strike", "Delivers a double punch combo using its giant fists. Deals holy damage.", 0, string.Empty, 1.0f ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.HOLY, 150, SKILL_DAMAGE_TYPE.PHYSICAL , 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Holy Combo", "s_holy_pillar", "Deliver a smash and an uppercut. Deals holy damage.", 0, string.Empty, 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.HOLY, 0, SKILL_DAMAGE_TYPE.NONE, 100.0f , new SKILL_EFFECT[] { SKILL_EFFECT.STUN }, new string[][] { new string[] {"all", "eob"} }, "Stagger Spell", "sp_burst_aura", "A prayer that may stun the enemy.", 75, string.Empty, 1.0f )
                	};
                }
            }
            set { }
        }

        /// <summary>
        /// Three trigger names in the same basic, secondary, support order as the skills array.
        /// </summary>
        public string[] skillTriggers
        {
            get
            {
                return new string[] { "do_basic", "do_secondary", "do_support" };
            }
            set { }
        }

        public string[] otherAnimTriggers
        {
            get
            {
                return new string[] { "do_idle", "do_hit", "is_slumping" };
            }
            set { }
        }

        /// <summary>
        /// Six state names, with idle, hit and slump before the three attack and support states,
        /// the same grouping as otherAnimTriggers then skillTriggers.
        /// </summary>
        public string[] animStates
        {
            get
            {
                return new string[] { "kentoid_idle", "ken_hit_E", "ken_slumpng_E", "ken_atk1_E", "ken_atk2_E", "ken_sup_E" };
            }
            set { }
        }

        /// <summary>
        /// Fixed text "large" for every setting.
        /// </summary>
        public string critterSize
        {

            get
            {
                return "large";
            }
            set { }
        }

        /// <summary>
        /// The only setter in the class that keeps what it is given. The new offset persists for
        /// this instance alone; fresh instances start again from the field's default.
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
