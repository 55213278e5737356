/*
 * Supplies fixed battle settings for one critter type through the ICritterTypeLookup getters:
 * stats, asset paths, effect and sound names, animation names and three skills. Most stat getters
 * read Networking.CorporateSettings on every call and return one of two value sets, so the result
 * depends on that setting at the moment of the read. Each array getter builds a new array on every
 * call, so a caller can change what it gets without affecting later reads. Every setter except
 * batlleCritterPopupPosition has an empty body, so assigning to those properties changes nothing;
 * CritterTypeDefinition.Clone copies the values into an object whose members can be edited.
 */
namespace zalsario
{
	using UnityEngine;

	public class AvellineWind : ICritterTypeLookup
	{
		/// <summary>
		/// The only per-instance state: the popup offset, which the batlleCritterPopupPosition
		/// property reads and writes.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2 (-0.31f, 2.54f);

		#region ICritterTypeLookup implementation

		public int typeStarRating {
			get {
				return 3;
			}
			set {
			}
		}

		public string defaultName {
			get {
				return "Aveline";
			}
			set {
			}
		}

		public ELEMENT element {
			get {
				return ELEMENT.WIND;
			}
			set {
			}
		}

		public string abGOFileName {
			get {
				return "Critters/aveline_earth";
			}
			set {
			}
		}
		
		public string urlGameObject {
			get {
				return "Critters/aveline_wind";
			}
			set {
			}
		}

		/// <summary>
		/// A new array is built on each read, so changing an entry in one result does not change
		/// the next read; sfx works the same way.
		/// </summary>
		public string[] gfx {
			get {
				return new string[]{ "BEAM_UP", "WIND_TORNADO", "WIND_PILLAR" };
			}
			set {
			}
		}

		public string[] sfx {
			get {
				return new string[]{ "hit", "edt_windpillar", "edt_windtornado", "sp_beamupsfx" };
			}
			set {
			}
		}

		public string urlPortrait {
			get {
				return "BattlePortraits/bpt_aveline";
			}
			set {
			}
		}
		
		public string urlIcon {
			get {
				return "bav_aveline";
			}
			set {
			}
		}
		
		/// <summary>
		/// Returns 890 when Networking.CorporateSettings is TELNOTIX or MIRIZO and 505 for any
		/// other setting. The same two-way test drives most stat getters below, and it is evaluated
		/// on every read rather than cached, so a setting change alters the next value read.
		/// </summary>
		public int hpDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 890;
				} else {
					return 505;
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
		/// Under TELNOTIX or MIRIZO this returns 0 while vitAffinity returns 500; under other
		/// settings the pair is 55 and 6.
		/// </summary>
		public int vitDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 0;
				} else {
					return 55;
				}
			}
			set {
			}
		}
		
		public int strDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 90;
				} else {
					return 1;
				}
			}
			set {
			}
		}

		/// <summary>
		/// Unlike its neighbours, this value is the same, 85, under every setting.
		/// </summary>
		public int intDefault {
			get {
				return 85;
			}
			set {
			}
		}

		public int agiDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 200;
				} else {
					return 40;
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
					return 10;
				}
			}
			set {
			}
		}

		/// <summary>
		/// The split is small here, 12 against 15, and it runs the other way from most stats: the
		/// two listed settings give the lower value.
		/// </summary>
		public int criticalChanceDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 12;
				} else {
					return 15;
				}
			}
			set {
			}
		}

		public int resistanceDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 20;
				} else {
					return 10;
				}
			}
			set {
			}
		}

		public int armorDefault {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 160;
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
					return 210;
				} else {
					return 15;
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// Affinities use the same settings test; for example vitAffinity is 500 against 6 and
		/// strAffinity is 20 against 0.
		/// </summary>
		public int vitAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 500;
				} else {
					return 6;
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
					return 0;
				}
			}
			set {
			}
		}
		
		public int intAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 40;
				} else {
					return 6;
				}
			}
			set {
			}
		}
		
		public int agiAffinity {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					return 40;
				} else {
					return 6;
				}
			}
			set {
			}
		}

		/// <summary>
		/// defAffinity does not check the setting; it is 20 in every case.
		/// </summary>
		public int defAffinity {
			get {
				return 20;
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
		/// adultPoints is 0 under TELNOTIX or MIRIZO and 120 otherwise, while juvenilePoints (15)
		/// and maxAdultPoints (450) do not depend on the setting.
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
				return 450;
			}
			set {
			}
		}

		public string family {
			get {
				return "Bug";
			}
			set {
			}
		}
		
		public string type {
			get {
				return "Aveline";
			}
			set {
			}
		}

		/// <summary>
		/// This getter uses a different three-way split from the stat getters: LANTEVIA or
		/// LANTEVIA_DEMO takes the first text, TELNOTIX the second, and any other setting, MIRIZO
		/// included, falls through to the last.
		/// </summary>
		public string description {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					return "Depending on this bug Creature's temperament, winds around it vary in strength. Its wind magic can both heal or weaken.";
				} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					return "Depending on this bug Animonster's mood, its wind magic can heal or weaken its partners.";
				} else {
					return "Winds vary around this bug Critter depending on its temperament. Its wind magic can both heal or weaken.";
				}
			}
			set {
			}
		}
		
		/// <summary>
		/// Both branches list the skills in BASIC, SECONDARY, SUPPORT order, the same order as the
		/// do_basic, do_secondary, do_support entries of skillTriggers. new SKILL_EFFECT[1] is a
		/// one-item array holding the enum's zero value, and new string[0][] passes an empty
		/// interactions argument.
		/// </summary>
		public CritterSkill[] skills {
			get {
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					// Under TELNOTIX or MIRIZO the energy costs are 14, 7 and 4.5, and each skill
					// carries a formula text (for example "ATK - EDEF") that is stored unchanged
					// in valueFormula. The support skill passes 100 where the others pass 0 for
					// the argument that the constructor stores in elementId.
					return new CritterSkill[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 120, SKILL_DAMAGE_TYPE.MAGICAL, 14f, new SKILL_EFFECT[1], new string[0][], "Tornado Grip", "b_wind_tornado", "Cast a spell to choke the enemy. Deals wind damage.", 0, "ATK - EDEF" , 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 165, SKILL_DAMAGE_TYPE.MAGICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Wind Pillar", "s_wind_pillar", "Conjures a tornado to suffocate the enemy. Deals wind damage.", 0, "( ( ATK * 1.2 ) + PROT - EDEF ) * ( 1 + ( .2 * FURY ) ) " , 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.ADDLE}, new string[0][], "Overwhelm", "sp_beam_up", "Casts a curse that lowers the magical defense of the enemy.", 100, "20 * FURY" ,1f)
					};
				} else {
					// Under the other settings, every skill costs 100 energy and has string.Empty
					// as its formula. The support skill's description differs slightly from the
					// first branch.
					return new CritterSkill[] {
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 120, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Tornado Grip", "b_wind_tornado", "Cast a spell to choke the enemy. Deals wind damage.", 0, string.Empty, 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 165, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Wind Pillar", "s_wind_pillar", "Conjures a tornado to suffocate the enemy. Deals wind damage.", 0, string.Empty, 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{SKILL_EFFECT.ADDLE}, new string[0][], "Overwhelm", "sp_beam_up", "Casts a curse that lowers the magic protection of the enemy.", 100, string.Empty, 1f)
					};
				}
			}
			set {
			}
		}
		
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
		/// Six state names are listed: idle, hit and slumping, which pair with otherAnimTriggers,
		/// then the three attack states. For this type the last state is named "aveline_casting".
		/// </summary>
		public string[] animStates {
			get {
				return new string[6] {
					"aveline_idle",
					"aveline_hit",
					"aveline_slumping",
					"aveline_basic",
					"aveline_secondary",
					"aveline_casting"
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
		/// Reading returns the stored field and writing replaces it, unlike the hard-coded getters
		/// above.
		/// </summary>
		public Vector2 batlleCritterPopupPosition {
			get{ return _batlleCritterPopupPosition;}
			set{ _batlleCritterPopupPosition = value;}
		}

		#endregion
	}
	
}
