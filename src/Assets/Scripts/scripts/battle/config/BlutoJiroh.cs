/*
 * Supplies the battle settings for the water-element critter type through ICritterTypeLookup and
 * follows the same pattern as the wind type: getters return constants, or pick one of two values
 * from Networking.CorporateSettings on every read. Arrays and skills are built anew on each read.
 * Empty setters discard assignments, so only the popup position can be changed on an instance. The
 * stat values and skills differ from the wind type, as do some choices about which members depend
 * on the setting.
 */
namespace zalsario
{
	using UnityEngine;

	public class BlutoJiroh : ICritterTypeLookup
	{
		/// <summary>
		/// Popup offset stored per instance; the only value a setter in this class can change.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2 (0f, 3.19f);

		#region ICritterTypeLookup implementation

		public int typeStarRating {
			get {
				return 4;
			}
			set {
			}
		}

		public string defaultName {
			get {
				return "Jiroh";
			}
			set {
			}
		}

		public ELEMENT element {
			get {
				return ELEMENT.WATER;
			}
			set {
			}
		}

		/// <summary>
		/// Both the abGOFileName and urlGameObject getters return the same "Critters/jiroh_water"
		/// path.
		/// </summary>
		public string abGOFileName {
			get {
				return "Critters/jiroh_water";
			}
			set {
			}
		}
		
		public string urlGameObject {
			get {
				return "Critters/jiroh_water";
			}
			set {
			}
		}
		
		public string urlIcon {
			get {
				return "bav_jiroh";
			}
			set {
			}
		}
		
		/// <summary>
		/// Two effect names and three sound names are returned, each in a fresh array on every
		/// read.
		/// </summary>
		public string[] gfx {
			get {
				return new string[] {
					"WATER_JET",
					"WATER_GUZZLE"
				};
			}
			set {
			}
		}

		public string[] sfx {
			get {
				return new string[]{"hit", "edt_waterpillar", "shower"};
			}
			set {
			}
		}

		public string urlPortrait {
			get {
				return "BattlePortraits/bpt_jiroh";
			}
			set {
			}
		}
		
		/// <summary>
		/// Returns 1100 when Networking.CorporateSettings is TELNOTIX or MIRIZO and 605 otherwise.
		/// The test runs on every read.
		/// </summary>
		public int hpDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 1100;
				} else {
					return 605;
				}
			}
			set {
			}
		}
		
		public float powerDefault {
			get {
				return 1f;
			}
			set {
			}
		}
		
		/// <summary>
		/// vitDefault is 0 under the two listed settings and 40 otherwise; strDefault is 110
		/// against 90.
		/// </summary>
		public int vitDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 0;
				} else {
					return 40;
				}
			}
			set {
			}
		}
		
		public int strDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 110;
				} else {
					return 90;
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// intDefault is 1 under every setting, and intAffinity below gives 20 or 0, so this type
		/// gains little from the int stat outside the two listed settings.
		/// </summary>
		public int intDefault {
			get {
				return 1;
			}
			set {
			}
		}

		public int agiDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 250;
				} else {
					return 85;
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// Affinities follow the settings test: vit 605 against 7, str 20 against 7, int 20 against
		/// 0, agi 50 against 7.
		/// </summary>
		public int vitAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 605;
				} else {
					return 7;
				}
			}
			set {
			}
		}
		
		public int strAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 20;
				} else {
					return 7;
				}
			}
			set {
			}
		}
		
		public int intAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 20;
				} else {
					return 0;
				}
			}
			set {
			}
		}
		
		public int agiAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 50;
				} else {
					return 7;
				}
			}
			set {
			}
		}

		/// <summary>
		/// Unlike the wind type, where defAffinity is fixed, this getter depends on the setting: 50
		/// under TELNOTIX or MIRIZO and 16 otherwise.
		/// </summary>
		public int defAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 50;
				} else {
					return 16;
				}
			}
			set {
			}
		}

		public int evasionDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 0;
				} else {
					return 15;
				}
			}
			set {
			}
		}

		/// <summary>
		/// Critical chance is 9 under the two listed settings and 10 otherwise; resistance below is
		/// 23 against 5.
		/// </summary>
		public int criticalChanceDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 9;
				} else {
					return 10;
				}
			}
			set {
			}
		}

		public int resistanceDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 23;
				} else {
					return 5;
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// Armor and protection jump under TELNOTIX or MIRIZO: 120 and 120, against 5 and 25 for
		/// other settings.
		/// </summary>
		public int armorDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 120;
				} else {
					return 5;
				}
			}
			set {
			}
		}

		public int protectionDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 120;
				} else {
					return 25;
				}
			}
			set {
			}
		}
		
		public int juvenilePoints {
			get {
				return 15;
			}
			set {
			}
		}
		
		/// <summary>
		/// adultPoints is 0 or 120 depending on the setting, while maxAdultPoints is a fixed 600,
		/// higher than the wind type's 450.
		/// </summary>
		public int adultPoints {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 0;
				} else {
					return 120;
				}
			}
			set {
			}
		}

		public int maxAdultPoints {
			get {
				return 600;
			}
			set {
			}
		}

		public string family {
			get {
				return "Beast";
			}
			set {
			}
		}
		
		public string type {
			get {
				return "Jiroh";
			}
			set {
			}
		}

		/// <summary>
		/// LANTEVIA and LANTEVIA_DEMO share the first text, TELNOTIX gets the second, and MIRIZO
		/// and any other setting get the last.
		/// </summary>
		public string description {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					return "It doesn't take much to keep this aquatic Creature happy. A pipe full of tabacco, a jar of fresh water, and a lily pad on its head and it's all set.";
				} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					return "It doesn't take much to keep this aquatic Animonster happy. All it takes is his pipe, fresh water, and a lily pad on its head.";
				} else {
					return "It doesn't take much to keep this aquatic Critter happy. A pipe full of tabacco, a jar of fresh water, and a lily pad on its head and it's all set.";
				}
			}
			set {
			}
		}
		
		public CritterSkill[] skills {
			get {

                // Under TELNOTIX or MIRIZO, the basic skill "Pound" uses ELEMENT.EARTH, energy
                // costs are 12, 7 and 4.5, and the support skill applies SKILL_EFFECT.ALERT.
                // Formula texts such as ".2 * FURY" are stored unchanged in valueFormula.
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
                    return new CritterSkill[] {
                        new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 110, SKILL_DAMAGE_TYPE.PHYSICAL, 12f, new SKILL_EFFECT[1], new string[0][], "Pound", "b_club", "Drop on the enemy to inflict pain. Deals earth damage.", 0, "ATK - EDEF" , 1f),
                        new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 175, SKILL_DAMAGE_TYPE.PHYSICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Water Rush", "s_water_blast", "Flush the enemy with a stream of water from its jar. Deals water damage.", 0, " ( ATK + ( SPD * 1.25 ) - EDEF ) * ( 1 + ( .2 * FURY ) ) " , 1f),
                        new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.ALERT}, new string[0][], "Cold Bath", "sp_shower", "Douse itself with cold water and be impervious to status effects.", 100, ".2 * FURY" ,1f)
                    };
				} else {
                    // Under other settings, "Pound" uses ELEMENT.NEUTRAL, every skill costs 100
                    // energy with an empty formula, and the support skill applies
                    // SKILL_EFFECT.VIGOR instead of ALERT.
                    return new CritterSkill[] {
                        new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Pound", "b_club", "Drop on the enemy to inflict pain. Deals earth damage.", 0, string.Empty , 1f),
                        new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 175, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Water Rush", "s_water_blast", "Flush the enemy with a stream of water from its jar. Deals water damage.", 0, string.Empty , 1f),
                        new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.VIGOR}, new string[0][], "Cold Bath", "sp_shower", "Douse itself with cold water and be impervious to status effects.", 100, string.Empty ,1f)
                    };
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// The trigger order matches the skills order above: basic, secondary, support.
		/// </summary>
		public string[] skillTriggers {
			get {
				return new string[3] {
					"do_basic",
					"do_secondary",
					"do_support"
				};
			}
			set {
			}
		}
		
		public string[] otherAnimTriggers {
			get {
				return new string[3] {
					"do_idle",
					"do_hit",
					"is_slumping"
				};
			}
			set {
			}
		}
		
		/// <summary>
		/// State names use the "Bluto_" prefix, unlike the type's other names, and the sixth entry
		/// is "Bluto_support".
		/// </summary>
		public string[] animStates {
			get {
				return new string[6] {
					"Bluto_idle",
					"Bluto_hit",
					"Bluto_slumping",
					"Bluto_basic",
					"Bluto_secondary",
					"Bluto_support"
				};
			}
			set {
			}
		}
		
		public string critterSize {
			get {
				return "medium";
			}
			set {
			}
		}


		/// <summary>
		/// The stored offset is read and written here; the other properties only return built-in
		/// values.
		/// </summary>
		public Vector2 batlleCritterPopupPosition {
			get{ return _batlleCritterPopupPosition;}
			set{ _batlleCritterPopupPosition = value;}
		}
		#endregion
	}
	
}
