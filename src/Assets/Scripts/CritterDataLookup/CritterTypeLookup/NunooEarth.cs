/*
 * Holds the literal definition of a small earth critter type behind the ICritterTypeLookup
 * interface. Its getters return names, asset paths, effect and sound keys, stats, affinities,
 * skills and animation names. Stat and skill getters read Networking.CorporateSettings each time
 * and return TELNOTIX/MIRIZO values or defaults. The description getter branches on LANTEVIA,
 * LANTEVIA_DEMO and TELNOTIX instead. Every setter but the popup position's discards its value.
 */
using UnityEngine;

namespace zalsario {
	public class NunooEarth : ICritterTypeLookup {

		/// <summary>
		/// Initial popup offset (-0.15, 3.44) for each instance; the batlleCritterPopupPosition
		/// setter is the only thing that changes it.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(-0.15f, 3.44f);

		public NunooEarth() {

		}

		public int typeStarRating {
			// Both branches return 4, so the star rating is the same for every setting.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 4 : 4; }
			set { }
		}

		public string defaultName {
			get { return "Nunoo"; }
			set { }
		}

		public ELEMENT element {
			get { return ELEMENT.EARTH; }
			set { }
		}

		public string abGOFileName {
			get { return "Critters/nunoo_earth"; }
			set { }
		}
		
		public string urlGameObject {
			get { return "Critters/nunoo_earth"; }
			set { }
		}
		
		public string urlIcon {
			get { return "bav_nunoo"; }
			set { }
		}
		
		public string[] gfx {
			get { return new string[]{"EARTH_PILLAR", "DEBRIS_ROCKS", "STUN_HALO"}; }
			set { }
		}
		
		public string[] sfx {
			get { return new string[]{"hit", "edt_earthpillar", "boulder_bullets", "edt_windpillar"}; }
			set { }
		}
		
		public string urlPortrait {
			// Returns null rather than a path, so any caller reading the portrait for this type
			// gets null.
			get { return null; }
			set { }
		}

		public int hpDefault {
			// Worked case: TELNOTIX or MIRIZO gives 1040 HP, and every other setting gives 575.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 1040 : 575; }
			set{}
		}
		public float powerDefault {
			get { return 1; }
			set{}
		}
		public int vitDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 80; }
			set{}
		}
		public int strDefault {
			// Strength doubles under TELNOTIX or MIRIZO (160 against 80), and agility below rises
			// from 20 to 100.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 160 : 80; }
			set{}
		}
		public int intDefault {
			get { return 1; }
			set{}
		}
		public int agiDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 100 : 20; }
			set{}
		}
		public int evasionDefault {
			// Both branches yield 0, so evasion never depends on the setting.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 0; }
			set{}
		}
		public int criticalChanceDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 3 : 5; }
			set{}
		}
		public int resistanceDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 30 : 40; }
			set{}
		}
		public int armorDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 200 : 40; }
			set{}
		}
		public int protectionDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 200 : 15; }
			set{}
		}
		public int vitAffinity {
			// Worked case: TELNOTIX or MIRIZO returns 634, and any other setting returns 6.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 634 : 6 ; }
			set{}
		}
		public int strAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 50 : 6 ; }
			set{}
		}
		public int intAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 20 : 0 ; }
			set{}
		}
		public int agiAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 20 : 6 ; }
			set{}
		}
		public int defAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 50 : 16; }
			set{}
		}
		public int juvenilePoints {
			get { return 15 ; }
			set{}
		}
		public int adultPoints {
			// Adult points drop from 120 to 0 under TELNOTIX or MIRIZO; juvenilePoints and
			// maxAdultPoints stay at 15 and 600.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 120; }
			set{}
		}
		public int maxAdultPoints {
			get { return 600 ; }
			set{}
		}
		
		public string family {
			get { return "Inorganic"; }
			set {}
		}
		public string type {
			get { return "Nunoo"; }
			set {}
		}
		public string description {
			get {
				// Only LANTEVIA, LANTEVIA_DEMO and TELNOTIX are tested. TELNOTIX gets a
				// one-sentence text, and MIRIZO falls through to the default wording.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					return "This ancient Creature has the most spiteful outlook in life. "
					     + "It has built up a lot of enmity throughout its years of existence.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					return "This ancient Animonster is angry at everyone, and all are angry at him.";
				}
				else {
					return "This ancient Critter has the most spiteful outlook in life. "
					     + "It has built up a lot of enmity throughout its years of existence.";
				}
			}
			set {}
		}
		public CritterSkill[] skills {
			get {
				// This branch uses the same test as the stat getters. Both lists use MAGICAL
				// damage for the first two skills and WEAKEN for support. The fifth argument is
				// 14, 7 and 4.5 here, against 1, 100 and 100 by default. The expression string is
				// filled only here. The default skill descriptions leave out the "Deals earth
				// damage." sentence.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					// new SKILL_EFFECT[1] gives a single element set to the enum's zero value; new
					// string[0][] is an empty jagged array.
					return new CritterSkill[]{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.MAGICAL, 14f, 
							new SKILL_EFFECT[1], new string[0][], "Meteor Strike", "b_fire_ball", 
							"Call forth a meteor from the sky. Deals earth damage.", 
							0, "ATK - EDEF", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.MAGICAL, 7f, 
							new SKILL_EFFECT[1], new string[0][], "Terra Blast", "s_earth_pillar", 
							"Create a vicious earthen explosion centered at the enemy. Deals earth damage.", 
							0, "( ( ( ATK * 0.5 ) + ( DEF * 0.5 ) + ( PROT * 0.5 ) - EDEF ) * ( 1 + ( FURY * .25 ) ) )", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, 
							new SKILL_EFFECT[]{SKILL_EFFECT.WEAKEN}, new string[0][], "Curse", "sp_insidous_aura", 
							"Inflict an earthen curse upon the enemy.", 
							100, ".2 * FURY", 1f)
					};
				}
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.MAGICAL, 1f, 
						new SKILL_EFFECT[1], new string[0][], "Meteor Strike", "b_fire_ball", 
						"Call forth a meteor from the sky.", 
						0, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.MAGICAL, 100f, 
						new SKILL_EFFECT[1], new string[0][], "Terra Blast", "s_earth_pillar", 
						"Create a vicious earthen explosion centered at the enemy.", 
						0, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 100f, 
						new SKILL_EFFECT[]{SKILL_EFFECT.WEAKEN}, new string[0][], "Curse", "sp_insidous_aura", 
						"Inflict an earthen curse upon the enemy.", 
						100, string.Empty, 1f)
				};
			}
			set {}
		}
		public string[] skillTriggers {
			// Listed in the same order as the skills array's BASIC, SECONDARY and SUPPORT entries.
			get { return new string[]{"do_basic", "do_secondary", "do_support"}; }
			set {}
		}
		public string[] otherAnimTriggers {
			get { return new string[]{"do_idle", "do_hit", "is_slumping"}; }
			set {}
		}
		public string[] animStates {
			// A new six-element array is built on each read, so edits by a caller never reach the
			// next read.
			get { return new string[]{"idle", "hit", "slumpng", "nunoo_basic_atck_swift", "nunoo_sec_atck", "nunoo_casting"}; }
			set {}
		}
		public string critterSize {
			// Returns "small", while the other two types in this set return "large".
			get { return "small"; }
			set {}
		}

		/// <summary>
		/// This is the only property that keeps an assigned value; the value lives in the instance
		/// field.
		/// </summary>
		public UnityEngine.Vector2 batlleCritterPopupPosition {
			get { return _batlleCritterPopupPosition; }
			set { _batlleCritterPopupPosition = value; }
		}
	}
}
