/*
 * Supplies the fixed lookup data for one critter type through ICritterTypeLookup: names, element,
 * asset, effect and animation names, base stats, growth affinities, description text and three
 * skills. Most getters branch on Networking.CorporateSettings, which is read again on every call,
 * so one instance returns different numbers if that setting changes at runtime. Every setter is
 * empty and discards what is assigned, except the battle popup position, which is the only state
 * an instance holds. Array getters build a new array on each call.
 */
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// The constructor does nothing, so an instance is ready at once and its getters can be read in
    /// any order; none depends on another having run first.
    /// </summary>
    public class KentoidEarth : ICritterTypeLookup
    {
        #region ICritterTypeLookup
        /// <summary>
        /// Starting popup offset for this instance; only the batlleCritterPopupPosition setter
        /// changes it. Vector2 is a struct, so the getter hands out a copy, and editing that copy
        /// does not move the stored offset.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( -0.15f, 3.44f );

        public KentoidEarth()
        {

        }


        /// <summary>
        /// Rated 4 under the TELNOTIX or MIRIZO setting and 3 under any other value, including
        /// settings not named in this class. The empty setter makes an assignment to the rating
        /// have no effect.
        /// </summary>
        public int typeStarRating
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 4;
                else
                    return 3;
            }
            set { }
        }

        public string defaultName
        {
            get { return "Asimoff"; }
            set { }
        }

        public ELEMENT element
        {
            get { return ELEMENT.EARTH; }
            set { }
        }

        /// <summary>
        /// abGOFileName and urlGameObject return the same path from separate constants, so editing
        /// one leaves the other unchanged.
        /// </summary>
        public string abGOFileName
        {
            get { return "Critters/kentoid_earth"; }
            set { }
        }

        public string urlGameObject
        {
            get { return "Critters/kentoid_earth"; }
            set { }
        }

        public string urlIcon
        {
            get { return "bav_asimoff"; }
            set { }
        }

        /// <summary>
        /// gfx and sfx each list three names. Because a fresh array is built per call, a caller
        /// that edits the returned array does not change what later callers get.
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
            get { return "BattlePortraits/bpt_asimoff"; }
            set { }
        }



        /// <summary>
        /// The base stats below share one split: the TELNOTIX and MIRIZO settings get the first
        /// value and every other setting gets the second. For example hpDefault is 1200 against 575
        /// and strDefault 200 against 80, while vitDefault falls from 80 to 0 under those two
        /// settings.
        /// </summary>
        public int hpDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 1200;
                else
                    return 575;
            }
            set { }
        }
        /// <summary>
        /// powerDefault and intDefault have no branch and return 1.00f and 1 under every setting.
        /// </summary>
        public float powerDefault { get { return 1.00f; } set { } }
        public int vitDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 80;
            }
            set { }
        }
        public int strDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 200;
                else
                    return 80;
            }
            set { }
        }
        public int intDefault { get { return 1; } set { } }
        public int agiDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 50;
                else
                    return 20;
            }
            set { }
        }
        /// <summary>
        /// Both branches here return 0, and both branches of criticalChanceDefault return 5, so
        /// these two stats come out the same whatever the setting is.
        /// </summary>
        public int evasionDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 0;
            }
            set { }
        }
        public int criticalChanceDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 5;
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
                    return 30;
                else
                    return 40;
            }
            set { }
        }
        /// <summary>
        /// Under TELNOTIX or MIRIZO, armorDefault rises from 40 to 150 and protectionDefault from
        /// 15 to 100, while resistanceDefault drops from 40 to 30.
        /// </summary>
        public int armorDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 150;
                else
                    return 40;
            }
            set { }
        }
        public int protectionDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 100;
                else
                    return 15;
            }
            set { }
        }

        /// <summary>
        /// The growth affinities use the same split. Under TELNOTIX or MIRIZO, vitAffinity drops
        /// from 6 to 0, strAffinity and defAffinity rise to 50, and intAffinity goes from 0 to 20.
        /// </summary>
        public int vitAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 6;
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
                    return 6;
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
                    return 6;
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
        /// juvenilePoints and maxAdultPoints are fixed at 15 and 600. adultPoints is 120, except
        /// under TELNOTIX or MIRIZO, where it is 0.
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

        /// <summary>
        /// Returns the same text as defaultName but from a separate constant, so renaming one does
        /// not rename the other.
        /// </summary>
        public string type { get { return "Asimoff"; } set { } }

        /// <summary>
        /// Chooses the text through three branches checked in order: LANTEVIA or LANTEVIA_DEMO
        /// first, then TELNOTIX alone, then everything else. MIRIZO, which is paired with TELNOTIX
        /// in the stat getters, falls into the last branch here.
        /// </summary>
        public string description
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO
                    )
                    return "Demolition is this inorganic creature's expertise. But even though its main job is to destroy, it's actually helpful.";
                else if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
                {
                    return "Demolition is this Animonster's expertise. It can actually be helpful.";
                }
                else
                    return "Demolition is this inorganic critter's expertise. But even though its main job is to destroy, it can actually be helpful.";
            }
            set { }
        }

        /// <summary>
        /// Builds three new CritterSkill objects on every call, in basic, secondary and support
        /// order, the same order skillTriggers uses. The two branches share elements, damage types,
        /// effects, names, asset keys, texts and the values 100, 150 and 0. They differ in the
        /// float after the damage type and in the formula string.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                {
                    // This branch passes 7.0f and 4.5f and spells out formula text. Read as plain
                    // arithmetic, the Earthly Combo text with ATK 100, DEF 40, PROT 20, EDEF 30
                    // and FURY 2 gives (100 + 30 + 15 - 30) * 1.4 = 161.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 0.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Jab Straight", "b_strike", "Delivers a double punch combo using its giant fists. Deals neutral damage.", 10, "ATK - EDEF", 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL , 7.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Earthly Combo", "s_earth_pillar", "Deliver a smash and an uppercut. Deals earth damage.", 0, " ( ATK + ( DEF * .75 ) + ( PROT * .75 ) - EDEF ) * ( 1 + ( .2 * FURY ) )", 1.0f ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f ,new SKILL_EFFECT[] { SKILL_EFFECT.STUN }, new string[0][], "Stagger Spell", "sp_burst_aura", "A prayer that may stun the enemy.", 75, ".2 * FURY", 1.0f )
                	};
                }
                else
                {
                    // Every other setting passes 100.0f in each of the three float positions and
                    // string.Empty for every formula. Jab Straight still passes 10 and Stagger
                    // Spell 75 in the integer position.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Jab Straight", "b_strike", "Delivers a double punch combo using its giant fists. Deals neutral damage.", 10, string.Empty, 1.0f ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL , 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Earthly Combo", "s_earth_pillar", "Deliver a smash and an uppercut. Deals earth damage.", 0, string.Empty, 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 100.0f ,new SKILL_EFFECT[] { SKILL_EFFECT.STUN }, new string[0][], "Stagger Spell", "sp_burst_aura", "A prayer that may stun the enemy.", 75, string.Empty, 1.0f )
                	};
                }
            }
            set { }
        }

        /// <summary>
        /// Three trigger names listed in the same basic, secondary, support order as the skills
        /// array.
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
        /// Six state names: idle, hit and slump first, then the three attack and support states.
        /// That is the same grouping as otherAnimTriggers followed by skillTriggers.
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
        /// Returns the fixed text "large" for every setting.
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
        /// Unlike every other property in this class, this setter stores the value. A change lasts
        /// for this instance only; other instances keep the default from the field.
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
