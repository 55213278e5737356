/*
 * Defines one earth critter type for the ICritterTypeLookup interface as literal data: names,
 * asset paths, effect and sound keys, base stats, affinities, skills and animation names. Stat and
 * skill getters check the static Networking.CorporateSettings on each read and pick the
 * TELNOTIX/MIRIZO values or the default ones. The description getter branches on a different set
 * of settings. Apart from the popup position, every setter ignores its value.
 */
using UnityEngine;

namespace zalsario {
	public class NirvamEarth : ICritterTypeLookup {

		/// <summary>
		/// Each instance starts with the popup offset (-0.32, 4), which callers may overwrite
		/// through batlleCritterPopupPosition.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(-0.32f, 4f);

		public NirvamEarth() {

		}

		public int typeStarRating {
			get { return 5; }
			set { }
		}

		public string defaultName {
			get { return "Nirvam"; }
			set { }
		}

		public ELEMENT element {
			get { return ELEMENT.EARTH; }
			set { }
		}

		public string abGOFileName {
			get { return "Critters/nirvam"; }
			set { }
		}
		
		public string urlGameObject {
			get { return "Critters/nirvam"; }
			set { }
		}
		
		public string urlIcon {
			get { return "bav_nirvam"; }
			set { }
		}
		
		public string[] gfx {
			// Seven gfx keys are returned, in a new array on every read, so callers cannot alter
			// later results by editing it.
			get { return new string[]{"BOULDER_BULLET", "INSIDUOUS_AURA", "FADE_IN", "FADE_OUT", "DEBRIS_ROCKS", 
					"DIRT_GUST", "DISSIPATING_SMOKE"}; 
			}
			set { }
		}
		
		public string[] sfx {
			get { return new string[]{"hit", "boulder_bullets", "nirvam_growl", "insdsaura"}; }
			set { }
		}
		
		public string urlPortrait {
			get { return "BattlePortraits/bpt_nirvam"; }
			set { }
		}

		public int hpDefault {
			// Worked case: TELNOTIX or MIRIZO gives 1100 HP; LANTEVIA, LANTEVIA_DEMO or any other
			// setting gives 700.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 1100 : 700; }
			set{}
		}
		public float powerDefault {
			get { return 1; }
			set{}
		}
		public int vitDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 110; }
			set{}
		}
		public int strDefault {
			// Strength doubles under TELNOTIX or MIRIZO, 200 against 100, while vitality above
			// falls from 110 to 0.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 200 : 100; }
			set{}
		}
		public int intDefault {
			get { return 1; }
			set{}
		}
		public int agiDefault {
			// Both branches return 50, so agility is the same under every setting.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 50 : 50; }
			set{}
		}
		public int evasionDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 5; }
			set{}
		}
		public int criticalChanceDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 6 : 10; }
			set{}
		}
		public int resistanceDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) ? 30 : 45; }
			set{}
		}
		public int armorDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 250 : 40; }
			set{}
		}
		public int protectionDefault {
			// Protection is ten times higher under TELNOTIX or MIRIZO, 250 against 25; armor above
			// moves from 40 to 250.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 250 : 25; }
			set{}
		}
		public int vitAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 60 : 8; }
			set{}
		}
		public int strAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 60 : 8; }
			set{}
		}
		public int intAffinity {
			// Under the default settings this affinity is 0, and intDefault is fixed at 1 in every
			// case.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 0; }
			set{}
		}
		public int agiAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 8; }
			set{}
		}
		public int defAffinity {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 16; }
			set{}
		}
		public int juvenilePoints {
			get { return 15; }
			set{}
		}
		public int adultPoints {
			// This goes from 120 to 0 under TELNOTIX or MIRIZO, while juvenilePoints (15) and
			// maxAdultPoints (600) never change.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 120; }
			set{}
		}
		public int maxAdultPoints {
			get { return 600; }
			set{}
		}
		
		public string family {
			get { return "Beast"; }
			set {}
		}
		public string type {
			get { return "Nirvam"; }
			set {}
		}
		public string description {
			get {
				// LANTEVIA and LANTEVIA_DEMO take the first text and TELNOTIX the second. MIRIZO
				// is not tested here, so it gets the default text despite sharing TELNOTIX's
				// stats.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					return "An ancient beast rarely seen or heard of. "
					     + "All people know about this Creature is that when it appears, chaos soon follows.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					return "An ancient beast seldom seen. "
					     + "All that is known about this Animonster is that when it appears, chaos soon follows.";
				}
				else {
					return "An ancient beast rarely seen or heard. "
					     + "All people know about this Critter is that when it appears, chaos soon follows.";
				}
			}
			set {}
		}
		public CritterSkill[] skills {
			get {
				// Both lists hold BASIC, SECONDARY and SUPPORT skills in that order. Both use
				// PHYSICAL damage for the first two, BERSERK for support, and the values 100, 150
				// and 0 in the third argument. They differ only in the fifth argument (14, 7 and
				// 4.5 here, against 100 for each default skill) and in the expression string,
				// which is string.Empty by default.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					// The expression strings are passed as plain text built from the tokens ATK,
					// DEF, EDEF and FURY; this class does not evaluate them.
					return new CritterSkill[]{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 14f, 
							new SKILL_EFFECT[1], new string[0][], "Assault", "b_strike", 
							"Gives the enemy a one-two punch combo. Deals earth damage.", 
							0, "ATK - EDEF", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL, 7f, 
							new SKILL_EFFECT[1], new string[0][], "Detonate", "s_earth_boulderbullet", 
							"Spew forth a bunch of explosive mines towards the enemy. Deals earth damage.", 
							0, " ( ATK  + DEF - EDEF ) * ( 1 + ( .3 * FURY ) ) ", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, 
							new SKILL_EFFECT[]{SKILL_EFFECT.BERSERK}, new string[0][], "Consecration", "sp_insidous_aura", 
							"Increase damage dealt using the power of earth.", 
							50, ".2 * FURY", 1f)
					};
				}
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, 
						new SKILL_EFFECT[1], new string[0][], "Assault", "b_strike", 
						"Gives the enemy a one-two punch combo. Deals earth damage.", 
						0, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL, 100f, 
						new SKILL_EFFECT[1], new string[0][], "Detonate", "s_earth_boulderbullet", 
						"Spew forth a bunch of explosive mines towards the enemy. Deals earth damage.", 
						0, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 100f, 
						new SKILL_EFFECT[]{SKILL_EFFECT.BERSERK}, new string[0][], "Consecration", "sp_insidous_aura", 
						"Increase damage dealt using the power of earth.", 
						50, string.Empty, 1f)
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
			// The state names are returned exactly as written, including the space inside the
			// third one.
			get { return new string[]{"nirvam_animations", "nirvam_hit", "nirvam_slmpng 0", "nirvam_atk1", "nirvam_atk2", "nirvam_sup"}; }
			set {}
		}
		public string critterSize {
			get { return "large"; }
			set {}
		}

		/// <summary>
		/// This is the only stored, writable property; changes affect just this instance.
		/// </summary>
		public UnityEngine.Vector2 batlleCritterPopupPosition {
			get { return _batlleCritterPopupPosition; }
			set { _batlleCritterPopupPosition = value; }
		}
	}	
}
