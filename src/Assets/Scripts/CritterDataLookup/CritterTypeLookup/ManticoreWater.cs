/*
 * Supplies the fixed definition of one water critter type through the ICritterTypeLookup
 * properties: names, asset paths, effect and sound keys, base stats, growth affinities, skills and
 * animation names. Most stat getters read the static Networking.CorporateSettings on every call
 * and return one of two literals. The first literal applies when the setting is TELNOTIX or
 * MIRIZO, and the second applies for any other value. Because the setting is read on each call,
 * results follow it if it changes at runtime. The popup position is the only value an instance
 * stores and lets callers change.
 */
using UnityEngine;

namespace zalsario {
	public class ManticoreWater : ICritterTypeLookup {

		/// <summary>
		/// Starts at (0.22, 2.92) for every new instance; only the batlleCritterPopupPosition
		/// setter changes it, and the change stays with that instance.
		/// </summary>
		Vector2 _batlleCritterPopupPosition = new Vector2(0.22f, 2.92f);

		public ManticoreWater() {

		}

		public int typeStarRating {
			get { return 5; }
			// Empty setters like this one appear on every property except the popup position, so
			// assignments made through the interface are dropped and the getter keeps returning
			// its literal.
			set { }
		}

		public string defaultName {
			get { return "Remus"; }
			set { }
		}

		public ELEMENT element {
			get { return ELEMENT.WATER; }
			set { }
		}

		public string abGOFileName {
			get { return "Critters/manticore"; }
			set { }
		}
		
		public string urlGameObject {
			get { return "Critters/manticore"; }
			set { }
		}
		
		public string urlIcon {
			get { return "bav_remus"; }
			set { }
		}
		
		public string[] gfx {
			// A new array is built on each read, so a caller that edits the returned array does
			// not change what the next read returns; the same holds for every array getter in this
			// class.
			get { return new string[]{"SHOWER", "WATER_BALL_TAIL", "RIPPLES"}; }
			set { }
		}
		
		public string[] sfx {
			get { return new string[]{"hit", "ice_stinger", "shower", "spray", "sfx_waterball"}; }
			set { }
		}
		
		public string urlPortrait {
			get { return "BattlePortraits/bpt_remus"; }
			set { }
		}

		public int hpDefault { 
			// Worked case: with CorporateSettings set to TELNOTIX or MIRIZO this yields 1250; with
			// any other value, LANTEVIA included, it yields 800. The same two-way test drives
			// every stat and affinity getter that follows, unless its literal is fixed.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 1250 : 800; 
			}
			set {}
		}
		public float powerDefault {
			get { return 1; }
			set {}
		}
		public int vitDefault {
			// Under TELNOTIX or MIRIZO vitality drops to 0 (against 110), while strength and
			// agility rise to 100 and 210 (against 30 and 100).
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 110; 
			}
			set {}
		}
		public int strDefault { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 100 : 30; 
			}
			set {}
		}
		public int intDefault { 
			get { return 50; }
			set {}
		}
		public int agiDefault { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 210 : 100; 
			}
			set {}
		}
		public int evasionDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 15; 
			}
			set {}
		}
		public int criticalChanceDefault {
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 4 : 15; 
			}
			set {}
		}
		public int resistanceDefault { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 35 : 50; 
			}
			set {}
		}
		public int armorDefault { 
			// The TELNOTIX/MIRIZO armor of 200 is ten times the default of 20; protection below
			// shifts the same way, 90 against 10.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 200 : 20; 
			}
			set {}
		}
		public int protectionDefault { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 90 : 10; 
			}
			set {}
		}
		public int vitAffinity { 
			// The affinities are far larger under TELNOTIX or MIRIZO, for example 60 here against
			// 8.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 60 : 8; 
			}
			set {}
		}
		public int strAffinity { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 3; 
			}
			set {}
		}
		public int intAffinity { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 4; 
			}
			set {}
		}
		public int agiAffinity { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 60 : 7; 
			}
			set {}
		}
		public int defAffinity { 
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 40 : 16; 
			}
			set {}
		}
		public int juvenilePoints { 
			get { return 15; }
			set {}
		}
		public int adultPoints { 
			// Only adultPoints depends on the setting (0 against 120); juvenilePoints and
			// maxAdultPoints stay at 15 and 800.
			get { return (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
					|| Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) ? 0 : 120; 
			}
			set {}
		}
		public int maxAdultPoints { 
			get { return 800; }
			set {}
		}
		
		public string family {
			get { return "Aquatic"; }
			set {}
		}
		public string type {
			get { return "Remus"; }
			set {}
		}
		public string description {
			get {
				// This getter tests a different set of settings than the stats do. LANTEVIA and
				// LANTEVIA_DEMO get the first text, and TELNOTIX gets the second. Every other
				// value, MIRIZO included, falls to the last text, so MIRIZO pairs the TELNOTIX
				// stats with the default wording.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					return "A very gentle, loyal, and powerful aquatic Creature. "
					     + "It quickly jumps in to defend its trainer from any kind of threat.";
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					return "A very gentle, loyal, and powerful aquatic Animonster. "
					     + "It quickly jumps in to defend its trainer from threats.";
				}
				else {
					return "A very gentle, loyal, and powerful aquatic Critter. "
					     + "It quickly jumps in to defend its trainer from any kind of threat.";
				}
			}
			set {}
		}
		public CritterSkill[] skills {
			get {
				// This branch uses the same test as the stat getters. The two lists differ in
				// three places. The fifth constructor argument is 14, 7 and 4.5 here, against 120,
				// 120 and 60. The string before the final 1f holds an expression here but is
				// string.Empty in the default list. The support skill's effect is HEAL here but
				// REGEN in the default list.
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX 
				    || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					// new SKILL_EFFECT[1] is a one-element array holding the enum's zero value,
					// and new string[0][] is an empty jagged array; both lists pass these the same
					// way.
					return new CritterSkill[]{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 195, SKILL_DAMAGE_TYPE.MAGICAL, 14f, 
							new SKILL_EFFECT[1], new string[0][], "Deluge", "b_water_spray", 
							"Spatter the opponent with water balls that may whittle down the enemy's life. Deals water damage.", 
							10, "ATK - EDEF", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 240, SKILL_DAMAGE_TYPE.MAGICAL, 7f, 
							new SKILL_EFFECT[1], new string[0][], "Frozen Bayonet", "s_water_icespear", 
							"Puncture the enemy with a barrage of bayonet-like piercing attacks. Deals water damage.", 
							10, " ( ATK + PROT - EDEF ) * ( 1 + ( .25 * FURY ) ) ", 1f),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, 
							new SKILL_EFFECT[]{SKILL_EFFECT.HEAL}, new string[0][], "Healing Shower", "sp_shower", 
							"Bathe in its own restorative make-shift rain to periodically restore health.", 
							100, ".05 * FURY", 1f)
					};
				}
				return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WATER, 195, SKILL_DAMAGE_TYPE.MAGICAL, 120f, 
						new SKILL_EFFECT[1], new string[0][], "Deluge", "b_water_spray", 
						"Spatter the opponent with water balls that may whittle down the enemy's life. Deals water damage.", 
						10, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WATER, 240, SKILL_DAMAGE_TYPE.MAGICAL, 120f, 
						new SKILL_EFFECT[1], new string[0][], "Frozen Bayonet", "s_water_icespear", 
						"Puncture the enemy with a barrage of bayonet-like piercing attacks. Deals water damage.", 
						10, string.Empty, 1f),
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WATER, 0, SKILL_DAMAGE_TYPE.NONE, 60f, 
						new SKILL_EFFECT[]{SKILL_EFFECT.REGEN}, new string[0][], "Healing Shower", "sp_shower", 
						"Bathe in its own restorative make-shift rain to periodically restore health.", 
						100, string.Empty, 1f)
				};
			}
			set {}
		}
		public string[] skillTriggers {
			// Listed in the same order as the BASIC, SECONDARY and SUPPORT entries of the skills
			// array.
			get { return new string[]{"do_basic", "do_secondary", "do_support"}; }
			set {}
		}
		public string[] otherAnimTriggers {
			get { return new string[]{"do_idle", "do_hit", "is_slumping"}; }
			set {}
		}
		public string[] animStates {
			get { return new string[]{"man_idl_W", "man_hit_W", "man_slumping_W", "man_atk1_W", "man_atk2_W", "man_casting_W"}; }
			set {}
		}
		public string critterSize {
			get { return "large"; }
			set {}
		}

		/// <summary>
		/// This is the only property whose setter stores its value; it reads and writes the
		/// per-instance field.
		/// </summary>
		public UnityEngine.Vector2 batlleCritterPopupPosition {
			get { return _batlleCritterPopupPosition; }
			set { _batlleCritterPopupPosition = value; }
		}
	}
}
