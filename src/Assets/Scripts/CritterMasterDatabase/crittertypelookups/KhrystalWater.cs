/*
 * Supplies the fixed lookup data for one water-element critter type through ICritterTypeLookup:
 * names, element, asset, effect and animation names, base stats, affinities, description text and
 * three skills. Most numbers come from getters that compare Networking.CorporateSettings on every
 * call, so they track whatever that setting holds at read time. Setters are empty and discard
 * assignments, apart from the battle popup position, which is the only value an instance stores.
 * Array getters build a new array for each call.
 */
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// The constructor is empty, so getters can be read in any order right after creation.
    /// </summary>
    public class KhrystalWater : ICritterTypeLookup
    {
        #region ICritterTypeLookup
        /// <summary>
        /// Starting popup offset, lower than the other large types' 3.44 height. It is changed only
        /// through batlleCritterPopupPosition and returned by value as a Vector2 struct.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2( 0.0f, 2.93f );

        public KhrystalWater()
        {

        }


        /// <summary>
        /// Rated 4 under TELNOTIX or MIRIZO and 3 under every other setting. The empty setter
        /// ignores assigned ratings.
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

        /// <summary>
        /// defaultName and type both return "Chenyl" from separate constants, so an edit to one
        /// does not carry over to the other.
        /// </summary>
        public string defaultName
        {
            get { return "Chenyl"; }
            set { }
        }

        public ELEMENT element
        {
            get { return ELEMENT.WATER; }
            set { }
        }

        /// <summary>
        /// abGOFileName and urlGameObject hold the same path as two independent constants.
        /// </summary>
        public string abGOFileName
        {
            get { return "Critters/khrystal"; }
            set { }
        }

        public string urlGameObject
        {
            get { return "Critters/khrystal"; }
            set { }
        }




        public string urlIcon
        {
            get { return "bav_chenyl"; }
            set { }
        }

        /// <summary>
        /// gfx lists four names while sfx lists three. Each call returns a new array, so a caller's
        /// edits stay local.
        /// </summary>
        public string[] gfx
        {
            get
            {
                return new string[] { "BUBBLE_EXPLODE", "WATER_RING", "WATER_SKID", "GFXPOISON" };
            }
            set { }
        }

        public string[] sfx
        {

            get
            {
                return new string[] { "hit", "chenyl_wtr_bblxplosion", "edt_water_ring" };
            }
            set { }
        }

        public string urlPortrait
        {
            get { return "BattlePortraits/bpt_chenyl"; }
            set { }
        }


        /// <summary>
        /// Base stats split two ways: the first value for TELNOTIX or MIRIZO, the second for any
        /// other setting. For example hpDefault is 1100 against 555, strDefault 100 against 1 and
        /// agiDefault 200 against 40.
        /// </summary>
        public int hpDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 1100;
                else
                    return 555;
            }
            set { }
        }
        /// <summary>
        /// powerDefault and intDefault have no branch; intDefault is 75 under every setting.
        /// </summary>
        public float powerDefault { get { return 1.00f; } set { } }
        public int vitDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 0;
                else
                    return 65;
            }
            set { }
        }
        public int strDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 100;
                else
                    return 1;
            }
            set { }
        }
        public int intDefault { get { return 75; } set { } }
        public int agiDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 200;
                else
                    return 40;
            }
            set { }
        }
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
        /// <summary>
        /// criticalChanceDefault is the one stat here that is lower under TELNOTIX or MIRIZO, at 3
        /// against 10.
        /// </summary>
        public int criticalChanceDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 3;
                else
                    return 10;
            }
            set { }
        }
        public int resistanceDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 27;
                else
                    return 40;
            }
            set { }
        }
        /// <summary>
        /// Under TELNOTIX or MIRIZO, armorDefault jumps from 15 to 200 and protectionDefault from
        /// 15 to 100, while resistanceDefault drops from 40 to 27.
        /// </summary>
        public int armorDefault
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 200;
                else
                    return 15;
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
        /// The affinities follow the same split. Under TELNOTIX or MIRIZO, agiAffinity and
        /// defAffinity are 50 and strAffinity and intAffinity are 20. Under other settings,
        /// strAffinity is 0, intAffinity and agiAffinity are 6, and defAffinity is 16.
        /// </summary>
        public int vitAffinity
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                    return 610;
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
                    return 20;
                else
                    return 0;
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
                    return 6;
            }
            set { }
        }
        public int agiAffinity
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
        /// under TELNOTIX or MIRIZO, where it becomes 0.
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

        public string family { get { return "Aquatic"; } set { } }

        public string type { get { return "Chenyl"; } set { } }

        /// <summary>
        /// Tests LANTEVIA or LANTEVIA_DEMO, then TELNOTIX, then falls back. MIRIZO reaches the
        /// fallback text, unlike the stat getters, where it is grouped with TELNOTIX.
        /// </summary>
        public string description
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
                    return "This aquatic Creature is very naughty and likes to play pranks using its tentacles. It does its chores diligently though.";
                else if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
                {
                    return "This aquatic Animonster likes to play pranks using its tentacles. It does its chores diligently though.";
                }
                else
                    return "This aquatic Critter is very naughty and likes to play pranks using its tentacles. It does its chores diligently though.";
            }
            set { }
        }

        /// <summary>
        /// Returns three new CritterSkill objects on each call, in basic, secondary, support order
        /// to match skillTriggers. All use ELEMENT.WATER, and the first two use
        /// SKILL_DAMAGE_TYPE.MAGICAL. The support skill carries SKILL_EFFECT.POISON with 100 in the
        /// integer position. The branches differ only in the float after the damage type and in the
        /// formula string.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                if ( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
                {
                    // This branch passes 12.0f, 7.0f and 4.5f with full formula text. Read as
                    // plain arithmetic, the Bubble Spray text with ATK 100, PROT 20, EDEF 30 and
                    // FURY 2 gives (200 + 20 - 30) * 1.3 = 247.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 110, SKILL_DAMAGE_TYPE.MAGICAL, 12.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Tentacle Slap", "b_strike", "Extends own tentacles to slap the enemy. Deals water damage.", 0, "ATK - EDEF", 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 150, SKILL_DAMAGE_TYPE.MAGICAL , 7.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Bubble Spray", "s_water_bubble_explosion", "Clutch on the enemy then blow exploding bubbles before letting go. Deals water damage.", 0, "( ( ATK * 2) + PROT - EDEF ) * (1 + (.15 * FURY) )", 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[] { SKILL_EFFECT.POISON }, new string[0][], "Hydro Gyre", "sp_water_ring", "Cast an affliction to poison enemy.", 100, ".2 * FURY", 1.0f  )
                	};
                }
                else
                {
                    // Other settings pass 100.0f in each float position and string.Empty for each
                    // formula. Names, effects and the 110, 150 and 0 values stay as in the other
                    // branch.
                    return new CritterSkill[]
                	{  
                		new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 110, SKILL_DAMAGE_TYPE.MAGICAL, 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Tentacle Slap", "b_strike", "Extends own tentacles to slap the enemy. Deals water damage.", 0, string.Empty, 1.0f ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 150, SKILL_DAMAGE_TYPE.MAGICAL , 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Bubble Spray", "s_water_bubble_explosion", "Clutch on the enemy then blow exploding bubbles before letting go. Deals water damage.", 0, string.Empty, 1.0f  ),
                        new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 100.0f, new SKILL_EFFECT[] { SKILL_EFFECT.POISON }, new string[0][], "Hydro Gyre", "sp_water_ring", "Cast an affliction to poison enemy.", 100, string.Empty, 1.0f )
                	};
                }
            }
            set { }
        }

        /// <summary>
        /// Trigger names in the same basic, secondary, support order as the skills array.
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
        /// Six state names, with idle, hit and slump first and the two attacks and support after,
        /// the same grouping as otherAnimTriggers followed by skillTriggers.
        /// </summary>
        public string[] animStates
        {
            get
            {
                return new string[] { "krys_idl", "krys_hit", "krys_slumpng", "krys_atk1", "krys_atk2", "krys_sup" };
            }
            set { }
        }

        /// <summary>
        /// Returns the fixed text "small", unlike the "large" the two Kentoid lookups return.
        /// </summary>
        public string critterSize
        {

            get
            {
                return "small";
            }
            set { }
        }

        /// <summary>
        /// The only property whose setter keeps the value. The change applies to this instance
        /// only, and new instances start from the field's default offset.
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
