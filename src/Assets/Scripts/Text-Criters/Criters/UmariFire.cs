/*
 * Defines the fire critter type's data for ICritterTypeLookup: asset paths, effect and sound keys,
 * base stats, growth values, a three-skill list and animation names. Most numeric getters, and the
 * skill list, read Networking.CorporateSettings on each call. They pick one fixed value when it
 * equals either of two specific settings and another for all the rest, while the description uses
 * its own three-way test. Setters other than the popup position's are empty, so writes are
 * ignored, and array getters return a new array on every read.
 */
namespace zalsario
{
	public class UmariFire : ICritterTypeLookup
	{
		public int typeStarRating {
			get{ return 3;} 
			set{}
		}
		public string defaultName {
			get{return "Slendy";}
			set{} 
		}
		public ELEMENT element {
			get{return ELEMENT.FIRE;}
			set{} 
		}
		public string abGOFileName {
			get{return "Critters/umari_f";} 
			set{} 
		}
		public string urlGameObject {
			get{return "Critters/umari_f";}
			set{}
		}
		public string urlIcon {
			get{return"bav_slendy";}
			set{}
		}
		/// <summary>
		/// Five effect keys against three sound keys in sfx; the two arrays are independent
		/// sequences, each tied to its own enum as the comments state.
		/// </summary>
		public string[] gfx {
			//Please make sure that the sequence defined here matches those defined in BattleController.BattleGFX enum type
			//You can write these in any order however you want, as long as there are string entries in this declaration.
			get{return new string[]{"FIRE_DAMAGE","BURST_AURA","FIRE_BLAST", "GLINT", "DASH_SMOKE"};} 
			set{}
		}
		public string[] sfx {
			//Please make sure that the sequence defined here matches those defined in BattleController.BattleSFX enum type
			//You can write these in any order however you want, as long as there are string entries in this declaration.
			get{
				return new string[]{
					"hit", "edt_fireblast", "sp_burstaura_sfx"
				};
			}
			set{}
		}
		public string urlPortrait {
			get{return"BattlePortraits/bpt_slendy";}
			set{}
		}
		/// <summary>
		/// Example: with the setting at either tested value hpDefault is 920 and vitDefault is 0;
		/// for any other setting they are 665 and 80.
		/// </summary>
		public int hpDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 920;
				else
					return 665;
			}
			set{}
		}
		public float powerDefault {
			get{return 1;}
			set{}
		}
		public int vitDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 0;
				else
					return 80;
			}
			set{}
		}
		public int strDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 120;
				else
					return 80;
			}
			set{}
		}
		public int intDefault {
			get{return 1;}
			set{}
		}
		/// <summary>
		/// Under the tested settings agility starts at 150 against 55 elsewhere, while strength
		/// above moves from 80 to 120.
		/// </summary>
		public int agiDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 150;
				else
					return 55;
			}
			set{}
		}
		/// <summary>
		/// vitAffinity shows the widest split of the affinities, 645 under the tested settings
		/// against 7 otherwise; defAffinity below is constant at 20.
		/// </summary>
		public int vitAffinity {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 645;
				else
					return 7;
			}
			set{}
		}
		public int strAffinity {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 40;
				else
					return 7;
			}
			set{}
		}
		public int intAffinity {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 40;
				else
					return 0;
			}
			set{}
		}
		public int agiAffinity {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 20;
				else
					return 7;
			}
			set{}
		}
		public int defAffinity {
			get{return 20;}
			set{}
		}
		/// <summary>
		/// Declared after the affinities, unlike the earth critter; member order has no effect on
		/// how the interface properties are matched, so moving these blocks is harmless.
		/// </summary>
		public int evasionDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 0;
				else
					return 10;
			}
			set{}
		}
		public int criticalChanceDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 7;
				else
					return 15;
			}
			set{}
		}
		public int resistanceDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 23;
				else
					return 25;
			}
			set{}
		}
		/// <summary>
		/// Armor and protection rise to 160 and 200 under the tested settings, against 20 and 5 for
		/// every other setting.
		/// </summary>
		public int armorDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 160;
				else
					return 20;
			}
			set{}
		}
		public int protectionDefault {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 200;
				else
					return 5;
			}
			set{}
		}
		public int juvenilePoints {
			get{return 15;}
			set{}
		}
		/// <summary>
		/// adultPoints is 0 under the tested settings and 120 otherwise, while maxAdultPoints below
		/// stays 450 in every case.
		/// </summary>
		public int adultPoints {
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 0;
				else
					return 120;
			}
			set{}
		}
		public int maxAdultPoints {
			get{return 450;}
			set{}
		}
		public string family {
			get{return "Divine";}
			set{}
		}
		public string type {
			get{return "Slendy";}
			set{}
		}
		/// <summary>
		/// Same three-way test as the other critters' descriptions, so the second setting tested by
		/// the stat getters here gets the "Critter" text in the final branch.
		/// </summary>
		public string description{
			get{ 
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					return "This funny-looking divine Creature is warmest of them all. It loves to give long, tight hugs to other trainers and creatures alike.";
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					return "This funny-looking divine Animonster is usually happy and loving. It loves to give long, tight hugs to other trainers and Animonsters alike.";
				else
					return "This funny-looking divine Critter is warmest of them all. It loves to give long, tight hugs to other trainers and Critters alike.";
			}
			set{}
		}
		//The order of skills in this array should match the sequence of skills in your Mecanim bool triggers
		public CritterSkill[] skills {
			// The branches differ in more than expression strings. The support skill applies
			// BERSERK under the tested settings and STONESKIN otherwise. The first branch passes
			// 12, 7 and 4.5 in the fifth argument where the second passes 100 for each skill. In
			// the first branch the expression string, such as the Fire Blast one over ATK, EDEF
			// and FURY, is always the last argument.
			get{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return new CritterSkill[]
					{
						new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 12,
							new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[0][], "Headbutt", "b_strike",
							"Turn into a massive fist and punch the enemy. Deals fire damage.", 0, "ATK - EDEF"),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 155, SKILL_DAMAGE_TYPE.PHYSICAL, 7,
							new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[0][], "Fire Blast", "s_fire_blast",
							"Blow massive flames to cremate the enemy. Deals fire damage.", 0,
							" ( ATK * 2 - EDEF ) * ( 1 + ( .2 * FURY ) ) "),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f,
							new SKILL_EFFECT[] {SKILL_EFFECT.BERSERK}, new string[0][], "Intensify", "sp_burst_aura",
							"Hardens body to increase defense from physical attacks.", 100, "20 * FURY")
					};
				else
					return new CritterSkill[]{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 100, SKILL_DAMAGE_TYPE.PHYSICAL, 100, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Headbutt","b_strike", "Turn into a massive fist and punch the enemy. Deals fire damage."),
						new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 155, SKILL_DAMAGE_TYPE.PHYSICAL, 100, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Fire Blast","s_fire_blast", "Blow massive flames to cremate the enemy. Deals physical damage."),
						new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 100, new SKILL_EFFECT[]{SKILL_EFFECT.STONESKIN},new string[0][],"Intensify","sp_burst_aura", "Hardens body to increase defense from physical attacks.", 100)};
			}
			set{}
		}
		public string[] skillTriggers {
			get{return new string[]{"do_basic","do_secondary","do_support"};} //These must match the hash properties constructed in CritterTypeLookup
			set{}
		}
		public string[] otherAnimTriggers {
			get{return new string[]{"do_idle", "do_hit", "is_slumping"};}
			set{}
		}
		public string[] animStates {
			get{return new string[]{"idle","hit","slumpng", "atk1","atk2","sup"}; }
			set{}
		}
		/// <summary>
		/// Only backing field; popup position starts at (0.0, 3.19) per instance, higher than the
		/// small tomato critters' 2.02, alongside the "medium" size below.
		/// </summary>
		UnityEngine.Vector2 _batlleCritterPopupPosition = new UnityEngine.Vector2(0.0f,3.19f);
		public string critterSize{get{return "medium";} set{}}
		public UnityEngine.Vector2 batlleCritterPopupPosition{get{return _batlleCritterPopupPosition;}set{_batlleCritterPopupPosition = value;}}
	}

}
