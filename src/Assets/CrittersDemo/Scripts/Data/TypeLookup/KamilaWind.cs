/*
 * Supplies the fixed data for one wind critter type through ICritterTypeLookup: names, asset
 * paths, effect and sound keys, base stats, growth values, skills and animation names. Most
 * numeric getters, and the description and skills getters, branch on Networking.CorporateSettings,
 * read afresh on every access. Either setting in the first case label selects one set of numbers,
 * and everything else selects the default set. Every setter except the one on
 * batlleCritterPopupPosition discards the assigned value. The gfx, sfx, animStates and bundle file
 * name return the same values as the earth type in this document.
 */
namespace zalsario
{
    public class KamilaWind : ICritterTypeLookup
    {
        /// <summary>
        /// Per-instance backing store for batlleCritterPopupPosition; it uses the same starting
        /// offset, (0.04, 2.69), as the earth type.
        /// </summary>
        private UnityEngine.Vector2 _batlleCritterPopupPosition = new UnityEngine.Vector2(0.04f, 2.69f);

        #region ICritterTypeLookup desination

        /// <summary>
        /// Constant under every setting. The empty setter makes assignment a no-op, so reads always
        /// return 4.
        /// </summary>
        public int typeStarRating { 
			get { return 4; } 
			set { }
		}

		public string defaultName { 
			get { return "Sabre"; } 
			set { }
		}

		public ELEMENT element { 
			get { return ELEMENT.WIND; } 
			set { }
		}

		public string abGOFileName { 
			// The bundle file name matches the earth type's, while urlGameObject below returns
			// this type's own path.
			get { return "Critters/kamila_earth"; } 
			set { }
		}

		public string urlGameObject { 
			get { return "Critters/kamila_wind"; } 
			set { }
		}

		public string urlIcon { 
			get { return "bav_sabre"; } 
			set { }
		}

		public string[] gfx { 
			// A new array of six effect keys is created per get, so callers editing it change only
			// their copy.
			get { return new string[]{ "INSIDUOUS_AURA", "FADE_IN", "FADE_OUT", "DASH_SMOKE", "RISING_SMOKE", "CROSS_SLASH" } ; } 
			set { }
		}

		public string[] sfx { 
			get { return new string[]{"hit", "insdsaura", "talas_xslash"} ; } 
			set { }
		}

		public string urlPortrait { 
			get { return "BattlePortraits/bpt_sabre"; } 
			set { }
		}

		public int hpDefault { 
			get {
                // Either setting in the first case label gives 990, and every other setting gives
                // 595.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 990;
                    default:
                        return 595;
                }
            } 
			set { }
		}

		public float powerDefault { 
			get { return 1f; } 
			set { }
		}

		public int vitDefault { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 65; ;
                }
            } 
			set { }
		}

		public int strDefault { 
			// Strength is 100 in the first branch and 65 by default.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 100;
                    default:
                        return 65; ;
                }
            } 
			set { }
		}

		public int intDefault { 
			get { return 1; }
			set { }
		}

		public int agiDefault { 
			get {
                // Agility is 250 in the first branch and 85 by default. Together with evasion
                // below, these are the values that set this type apart from the earth type.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 250;
                    default:
                        return 85;
                }
            } 
			set { }
		}

		public int evasionDefault { 
			// Evasion is 0 in the first branch and 30 by default. Because the setting is read on
			// every access, switching it at runtime changes the next result.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 30;
                }
            } 
			set { }
		}

		public int criticalChanceDefault { 
			// Critical chance is 28 in the first branch against 5 by default. This is the reverse
			// of the earth type, where the default is higher.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 28;
                    default:
                        return 5;
                }
            } 
			set { }
		}

		public int resistanceDefault { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 7;
                    default:
                        return 5;
                }
            } 
			set { }
		}

		public int armorDefault { 
			// Armor is 160 and protection (below) is 200 in the first branch, while both are 5 by
			// default. Each has its own switch.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 160;
                    default:
                        return 5;
                }
            } 
			set { }
		}

		public int protectionDefault { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 200;
                    default:
                        return 5;
                }
            } 
			set { }
		}

		public int vitAffinity { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 585;
                    default:
                        return 7;
                }
            } 
			set { }
		}

		public int strAffinity { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 20;
                    default:
                        return 7;
                }
            } 
			set { }
		}

		public int intAffinity { 
			// Intelligence affinity is 50 in the first branch and 0 by default, even though
			// intDefault stays 1 under every setting.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 50;
                    default:
                        return 0;
                }
            } 
			set { }
		}

		public int agiAffinity { 
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 50;
                    default:
                        return 7;
                }
            } 
			set { }
		}

		public int defAffinity { 
			// Defense affinity is 20 in the first branch and 16 otherwise.
			get {
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 20;
                    default:
                        return 16;
                }
            } 
			set { }
		}

		public int juvenilePoints { 
			get { return 15; }
			set { }
		}

		public int adultPoints { 
			get {
                // Gives 0 in the first branch and 120 otherwise. juvenilePoints (15) and
                // maxAdultPoints (600) stay fixed.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return 0;
                    default:
                        return 120;
                }
            } 
			set { }
		}

		public int maxAdultPoints { 
			get { return 600; } 
			set { }
		}

		public string family { 
			get { return "Bug"; } 
			set { }
		}

		public string type { 
			get { return "Sabre"; } 
			set { }
		}

		public string description { 
			get {
                // The first test covers two settings and the else-if covers a single one. Any
                // setting matching neither, including the second setting from the stat switches'
                // first case label, gets the final text.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
                {
                    return "This bug Creature is so graceful that when it battles, it seems like dancing. Most people call it the dancing assassin.";
                }
                else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
                {
                    return "TThis graceful Animonster makes fighting look like dancing. They call it the dancing assassin.";
                }
                else
                {
                    return "This bug Critter is so graceful that when it battles, it seems like dancing. Most people call it the dancing assassin.";
                }
            }
			set { }
		}

		public CritterSkill[] skills { 
			get {
                // Builds three new skills per get in basic, secondary, support order. The first
                // branch passes 12, 7 and 4.5 as the fifth argument with formula strings, while
                // the default passes 100 with empty strings. The support skill uses VIGOR in the
                // first branch and BLESSING in the default. Skills carry ELEMENT.WIND and wind
                // icon names where the earth type uses earth ones.
                switch (Networking.CorporateSettings)
                {
                    case CORPORATE_SETTINGS.TELNOTIX:
                    case CORPORATE_SETTINGS.MIRIZO:
                        return new CritterSkill[]{
                            new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 115, SKILL_DAMAGE_TYPE.PHYSICAL , 12, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{},  "Slash",  "b_wind_tornado", "Slice the opponent in two using sword-like pincers. Deals wind damage.", 0,  "ATK - EDEF", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 175, SKILL_DAMAGE_TYPE.PHYSICAL, 7, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{},  "Laceration",  "s_wind_pillar", "Inflict even more damage with an upward slash. Deals wind damage.", 0,  "( ( ATK * 1.5 )  + ( SPD * 1.25 )  - EDEF ) * ( 1 + ( .15 * FURY ) )", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{ SKILL_EFFECT.VIGOR }, new string[][]{}, "Barrier", "sp_insidous_aura" , "Creates a barrier to lessen incoming magic damage.", 100,  ".2 * FURY", 1)
                        };
                    default:
                        return new CritterSkill[]{
                            new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 115, SKILL_DAMAGE_TYPE.PHYSICAL , 100, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{},  "Slash",  "b_wind_tornado", "Slice the opponent in two using sword-like pincers. Deals wind damage.", 0,  "", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 175, SKILL_DAMAGE_TYPE.PHYSICAL, 100, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{},  "Laceration",  "s_wind_pillar", "Inflict even more damage with an upward slash. Deals wind damage.", 0,  "", 1),
                            new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 100, new SKILL_EFFECT[]{ SKILL_EFFECT.BLESSING }, new string[][]{}, "Barrier", "sp_insidous_aura" , "Creates a barrier to lessen incoming magic damage.", 100,  "", 1)
                        };
                }
            }
			set { }
		}

		public string[] skillTriggers { 
			// A fresh trigger array per call, in the same order as the skills array.
			get { return new string[]{"do_basic", "do_secondary", "do_support"}; }
			set { }
		}

		public string[] otherAnimTriggers { 
			get { return new string[]{"do_idle", "do_hit", "is_slumping"}; } 
			set { }
		}

		public string[] animStates { 
			// The same six state names as the earth type, returned as a new array each time.
			get { return new string[]{"kam_idl_wnd", "kam_hit_wnd", "kam_slumping_wnd", "kam_atk1_wnd", "kam_atk2_wnd", "kam_casting_wnd"}; } 
			set { }
		}

		public string critterSize { 
			// Fixed at "small" under every setting, and assignment is ignored.
			get { return "small"; } 
			set { }
		}

		/// <summary>
		/// The setter stores into the instance field and the getter returns it. This is the only
		/// value a caller can change, and only for this instance.
		/// </summary>
		public UnityEngine.Vector2 batlleCritterPopupPosition { 
			get { return _batlleCritterPopupPosition; } 
			set { _batlleCritterPopupPosition = value; }
		}

		#endregion
	}
}
