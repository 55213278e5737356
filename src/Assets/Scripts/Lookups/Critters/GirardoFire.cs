/*
 * Supplies fixed data for one critter type through the ICritterTypeLookup members: names, asset
 * paths, effect and sound keys, base stats, growth values, skills and animation names. Most
 * numeric getters branch on Networking.CorporateSettings, returning one set of values when it is
 * TELNOTIX or MIRIZO and another for every other setting, while the description getter uses its
 * own three-way split. Every setter except the popup position's is empty, so assignments are
 * discarded and later reads still return the built-in values. Array getters build a new array on
 * each call, so callers can change what they receive without affecting later results.
 */
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// Has no constructor logic, and its only per-instance state is the popup position field, so
    /// separate instances return identical data apart from that position.
    /// </summary>
    public class GirardoFire : ICritterTypeLookup
    {
        /// <summary>
        /// Starts at (-0.05, 2.37) for each new instance and changes only through
        /// batlleCritterPopupPosition; because Vector2 is a struct, every read yields a copy.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2(-0.05f, 2.37f);

        public int typeStarRating
        {
            get { return 2; }
            // The empty setter lets the property satisfy a read-write interface member while
            // ignoring writes; every property below repeats this pattern except the popup
            // position.
            set { }
        }

        public string defaultName
        {
            get { return "Honmaru"; }
            set { }
        }

        public ELEMENT element
        {
            get { return ELEMENT.FIRE; }
            set { }
        }

        public string abGOFileName
        {
            get { return "Critters/girardo_earth"; }
            set { }
        }

        public string urlGameObject
        {
            get { return "Critters/girardo_fire"; }
            set { }
        }

        public string urlIcon
        {
            get { return "bav_honmaru"; }
            set { }
        }

        public string[] gfx
        {
            // Lists three effect keys, one more than the water and wind variants; since the array
            // is rebuilt on each call, editing the returned array has no lasting effect.
            get { return new string[]{"FIRE_DAMAGE", "FIRE_BULLETS", "BURST_AURA"}; }
            set { }
        }

        public string[] sfx
        {
            get { return new string[]{"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx"}; }
            set { }
        }

        public string urlPortrait
        {
            get { return "BattlePortraits/bpt_honmaru"; }
            set { }
        }

        public int hpDefault
        {
            get
            {
                // The setting is read on every call rather than cached, so the result follows
                // Networking.CorporateSettings as it stands when the getter runs; for example,
                // with LANTEVIA neither comparison matches and 485 is returned.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 900;
                else
                    return 485;
            }
            set { }
        }

        public float powerDefault
        {
            get { return 1f; }
            set { }
        }

        public int vitDefault
        {
            get
            {
                // Under TELNOTIX or MIRIZO the base vitality is 0 while hpDefault is 900, whereas
                // other settings pair 485 health with 50 vitality.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                else
                    return 50;
            }
            set { }
        }

        public int strDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 100;
                else
                    return 55;
            }
            set { }
        }

        public int intDefault
        {
            get { return 1; }
            set { }
        }

        public int agiDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 140;
                else
                    return 50;
            }
            set { }
        }

        public int evasionDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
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
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 12;
                else
                    return 5;
            }
            set { }
        }

        public int resistanceDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 25;
                else
                    return 10;
            }
            set { }
        }

        public int armorDefault
        {
            get
            {
                // Armor and protection share the same pair of values here, 130 under TELNOTIX or
                // MIRIZO and 5 otherwise.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 130;
                else
                    return 5;
            }
            set { }
        }

        public int protectionDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 130;
                else
                    return 5;
            }
            set { }
        }

        public int vitAffinity
        {
            get
            {
                // Growth values under TELNOTIX or MIRIZO use a different scale: vitality goes from
                // 4 to 450, while strength only goes from 4 to 30.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 450;
                else
                    return 4;
            }
            set { }
        }

        public int strAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 30;
                else
                    return 4;
            }
            set { }
        }

        public int intAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 30;
                else
                    return 0;
            }
            set { }
        }

        public int agiAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 10;
                else
                    return 4;
            }
            set { }
        }

        public int defAffinity
        {
            get { return 10; }
            set { }
        }

        public int juvenilePoints
        {
            get { return 15; }
            set { }
        }

        public int adultPoints
        {
            get
            {
                // Under TELNOTIX or MIRIZO this starts at 0 instead of 120, while maxAdultPoints
                // stays at 350 for every setting.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                else
                    return 120;
            }
            set { }
        }

        public int maxAdultPoints
        {
            get { return 350; }
            set { }
        }

        public string family
        {
            get { return "Demon"; }
            set { }
        }

        public string type
        {
            get { return "Honmaru"; }
            set { }
        }

        public string description
        {
            get
            {
                // Splits differently from the stat getters: LANTEVIA and LANTEVIA_DEMO get the
                // first text and TELNOTIX the second, while MIRIZO falls through to the last
                // branch along with every other setting.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "Because of the speedy characteristics of this demon Creature, it always rushes into tasks but forgets its goal along the way.";
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "This quick demon Animonster always rushes into tasks, but forgets its goal along the way.";
                else
                    return "Because of the speedy characteristics of this demon Critter, it always rushes into tasks but can forget its goal along the way.";
            }
            set { }
        }

        public CritterSkill[] skills
        {
            get
            {
                // Both branches build three skills in the order basic, secondary, support. Each
                // gets a one-element SKILL_EFFECT array (holding the enum's zero value for the
                // first two) and an empty jagged string array. Where the TELNOTIX/MIRIZO branch
                // passes 1f, 7f and 4.5f, the other passes 100f, and formula strings there become
                // string.Empty. Read as plain arithmetic, the Fire Bullets formula with ATK 100,
                // DEF 40, EDEF 30 and FURY 2 gives (150 + 60 - 30) * (1 + 0.3) = 234.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new CritterSkill[]{ new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 1f, new SKILL_EFFECT[1], new string[0][], "Strike", "b_strike", "A quick appendage strike. Deals fire damage.", 0, "ATK - EDEF", 1f), new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 145, SKILL_DAMAGE_TYPE.PHYSICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Fire Bullets", "s_fire_bullets", "Expel burning projectiles at the enemy. Deals fire damage.", 0, "( ( ( ATK * 1.5 ) + ( DEF * 1.5 ) - EDEF ) * ( 1 + ( .15 * FURY ) ) ) ", 1f), new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.FEROCITY}, new string[0][], "Reverberation", "sp_burst_aura", "Lets out hidden energy to increase critical chance.", 100, ".2 * FURY", 1f) };
                else
                    return new CritterSkill[]{ new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Strike", "b_strike", "A quick appendage strike. Deals fire damage.", 0, string.Empty, 1f), new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 145, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Fire Bullets", "s_fire_bullets", "Expel burning projectiles at the enemy. Deals fire damage.", 0, string.Empty, 1f), new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.FEROCITY}, new string[0][], "Reverberation", "sp_burst_aura", "Lets out hidden energy to increase critical chance.", 100, string.Empty, 1f) };
            }
            set { }
        }

        public string[] skillTriggers
        {
            // The trigger names follow the same basic, secondary, support order as the skills
            // array.
            get { return new string[]{"do_basic", "do_secondary", "do_support"}; }
            set { }
        }

        public string[] otherAnimTriggers
        {
            get { return new string[]{"do_idle", "do_hit", "is_slumping"}; }
            set { }
        }

        public string[] animStates
        {
            // Lists six state names: the idle, hit and slumping states first, then basic,
            // secondary and casting.
            get { return new string[]{"girardo_idle", "girardo_hit", "girardo_slumping", "girardo_basic", "girardo_secondary", "girardo_casting"}; }
            set { }
        }

        public string critterSize
        {
            get { return "small"; }
            set { }
        }

        public Vector2 batlleCritterPopupPosition
        {
            get { return _batlleCritterPopupPosition; }
            // This is the only setter that stores its value, and an assignment changes only this
            // instance; because Vector2 is a struct, the whole vector must be assigned rather than
            // one component through the property.
            set { _batlleCritterPopupPosition = value; }
        }
    }
}
