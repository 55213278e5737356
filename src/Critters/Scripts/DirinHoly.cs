/*
 * Supplies one fixed catalogue entry for a holy-element critter through the ICritterTypeLookup
 * properties: asset paths, effect and sound keys, base stats, growth affinities, description text,
 * three skills and the animation names. Most stat getters read Networking.CorporateSettings on
 * every call and return one of two hard-coded numbers, so the answer can change if that setting
 * changes between reads. Array getters build a new array on each call. The popup position is the
 * only state the instance holds, and it is the only property whose setter keeps a value.
 */
using UnityEngine;
namespace zalsario
{
    /// <summary>
    /// Every property except batlleCritterPopupPosition has an empty setter, so assignments are
    /// accepted and dropped and the next read returns the getter's value again.
    /// </summary>
    public class DirinHoly : ICritterTypeLookup
    {

        /// <summary>
        /// Per-instance backing store for batlleCritterPopupPosition, starting at (0.15, 2.09); a
        /// change made through the setter affects only this instance.
        /// </summary>
        private Vector2 _batlleCritterPopupPosition = new Vector2(0.15f, 2.09f); // critter popup position in battle scene

        #region ICritterTypeLookup members

        /// <summary>
        /// Fixed at 5 under every corporate setting, unlike the setting-dependent ratings in the
        /// other critter classes.
        /// </summary>
        public int typeStarRating { get { return 5; } set { } }
        public string defaultName { get { return "Chubi"; } set { } }
        public ELEMENT element { get { return ELEMENT.HOLY; } set { } }
        /// <summary>
        /// The asset bundle name and the game object path hold the same string here, so a rename
        /// has to touch both lines.
        /// </summary>
        public string abGOFileName { get { return "Critters/dirin"; } set { } }
        public string urlGameObject { get { return "Critters/dirin"; } set { } }
        public string urlIcon { get { return "bav_chubi"; } set { } }
        /// <summary>
        /// Each read allocates a fresh array, so a caller that edits the returned array does not
        /// change what the next reader sees.
        /// </summary>
        public string[] gfx { get { return new[] { "BURST_AURA", "HOLY_PILLAR" }; } set { } }
        public string[] sfx { get { return new[] { "hit", "edt_holypillar", "sp_burstaura_sfx" }; } set { } }
		public string urlPortrait { get { return "BattlePortraits/bpt_chubi"; } set { } }
        /// <summary>
        /// Two-way lookup: under either of the two tested settings this returns 1110, and under any
        /// other setting, including ones added to the enum later, it returns 650.
        /// </summary>
        public int hpDefault
        {
            get
            {
                // This same two-value test is repeated in most getters below; adding a new setting
                // to the special group means editing every copy, or that setting silently falls
                // back to the default numbers.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 1110;
                return 650;
            }
            set
            {
            }
        }
        public float powerDefault { get { return 1.0f; } set { } }
        /// <summary>
        /// Under the tested settings the base vitality is 0, while the default is 85, so the two
        /// groups use very different stat spreads.
        /// </summary>
        public int vitDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 85;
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
                    return 200;
                return 95;
            }
            set
            {
            }
        }
        /// <summary>
        /// Stays at 1 under every setting, so intelligence is the one base stat this critter never
        /// branches on.
        /// </summary>
        public int intDefault { get { return 1; } set { } }
        public int agiDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 190;
                return 80;
            }
            set
            {
            }
        }
        public int vitAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 40;
                return 8;
            }
            set
            {
            }
        }
        public int strAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 60;
                return 8;
            }
            set
            {
            }
        }
        /// <summary>
        /// Returns 0 outside the tested settings, meaning no intelligence affinity by default, and
        /// 60 inside them.
        /// </summary>
        public int intAffinity
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 60;
                return 0;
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
                    return 40;
                return 8;
            }
            set
            {
            }
        }
        /// <summary>
        /// Constant 40 under every setting; it is the only affinity in this class without a branch.
        /// </summary>
        public int defAffinity
        {
            get
            {
                return 40;
            }
            set
            {
            }
        }
        /// <summary>
        /// Evasion drops from 15 to 0 under the tested settings.
        /// </summary>
        public int evasionDefault
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return 0;
                return 15;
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
                    return 10;
                return 20;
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
                return 15;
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
                    return 150;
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
                    return 200;
                return 15;
            }
            set
            {
            }
        }
        public int juvenilePoints { get { return 15; } set { } }
        /// <summary>
        /// Under the tested settings this returns 0 instead of 120, while juvenilePoints and
        /// maxAdultPoints stay constant under every setting.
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
        public int maxAdultPoints { get { return 800; } set { } }
        public string family { get { return "Undead"; } set { } }
        public string type { get { return "Chubi"; } set { } }
        /// <summary>
        /// Checks run in order: the two settings on the first test get the first text, the single
        /// setting on the second test gets the shorter text, and every other setting falls through
        /// to the final string.
        /// </summary>
        public string description
        {
            get
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                    return "Old stories say this undead Creature was destined to be king. It uses its scepter-like rattle both as a weapon and a toy.";
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                    return "This undead Animonster was destined to be king. It uses its scepter as both a weapon and a toy.";
                return "Old stories say this undead Critter was destined to be king. It uses its scepter-like rattle both as a weapon and a toy.";
            }
            set
            {
            }
        }
        /// <summary>
        /// Returns a newly built three-skill array on each read, with entries ordered basic,
        /// secondary, support to match skillTriggers.
        /// </summary>
        public CritterSkill[] skills
        {
            get
            {
                // This branch passes an extra formula string to every skill, and the float
                // argument is 12.0, 7.0 and 4.5 instead of 100.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.HOLY, 115 /*Damage*/, SKILL_DAMAGE_TYPE.PHYSICAL, 12.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Baby Whack", "b_club", "Pummel the enemy with its own rattle. Deals holy damage.", 0, "ATK - EDEF" ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.HOLY, 160 /*Damage*/, SKILL_DAMAGE_TYPE.MAGICAL, 7.0f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{}, "Exorcism", "s_holy_pillar", "Purge the enemy using a beam of holy light. Deals holy damage.", 25, " ( ATK + ( SPD * .5 ) + ( DEF * .5 ) + ( PROT * .5 ) - EDEF ) * ( 1 + ( .2 * FURY ) ) " ),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.HOLY, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.WEAKEN}, new string[][]{ }, "Divine Aegis", "sp_burst_aura",  "Use holy power to reduce magic damage taken.", 100, "0.2 * FURY" )
					};
                // Defaults differ from the branch above beyond the formula strings: Exorcism is
                // PHYSICAL rather than MAGICAL, Divine Aegis carries BLESSING rather than WEAKEN,
                // and Baby Whack omits the trailing integer that the other two skills pass.
                return new[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.HOLY, 115 /*Damage*/, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Baby Whack", "b_club", "Pummel the enemy with its own rattle. Deals holy damage." ),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.HOLY, 160 /*Damage*/, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.NONE}, new string[][]{ }, "Exorcism", "s_holy_pillar", "Purge the enemy using a beam of holy light. Deals holy damage.", 25),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.HOLY, 0 /*Damage*/, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.BLESSING}, new string[][]{ }, "Divine Aegis", "sp_burst_aura",  "Use holy power to reduce magic damage taken.", 100 )
					};
            }
            set
            {
            }
        }
        /// <summary>
        /// Trigger names appear in the same basic, secondary, support order as the entries in
        /// skills.
        /// </summary>
        public string[] skillTriggers
        {
            get
            {
                return new[] {
					"do_basic",
					"do_secondary",
					"do_support"
				};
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
        /// The six state names list idle, hit and slump first, in the order of otherAnimTriggers,
        /// then the three attack states in the order of skillTriggers.
        /// </summary>
        public string[] animStates
        {
            get
            {
                return new string[] {
					"dir_idl_H",
					"dir_hit_H",
					"dir_slu_H",
					"dir_atk1_H",
					"dir_atk2_H",
					"dir_sup_H"
				};
            }
            set
            {
            }
        }
        public string critterSize { get { return "small"; } set { } }

        /// <summary>
        /// The only read-write property: the getter and setter share _batlleCritterPopupPosition,
        /// so a value written here is what later reads return.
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
