/*
 * Defines the fixed data for one earth-element critter type through ICritterTypeLookup: names,
 * asset paths, effect and sound keys, base stats, growth values, skills and animation names. Most
 * numeric getters read Networking.CorporateSettings on every call. They return one value when it
 * equals either of two specific settings and another value otherwise, so a result follows the
 * setting at the moment it is read. Every property except the popup position has an empty setter,
 * so assignments through the interface are silently dropped. Each array getter builds a new array
 * per read.
 */
namespace zalsario
{
public class TomatoEarth : ICritterTypeLookup
{
	public int typeStarRating {
		get{ return 1;} 
		set{}
	}
	public string defaultName {
		get{return "Clobur";}
		set{} 
	}
	public ELEMENT element {
		get{return ELEMENT.EARTH;}
		set{} 
	}
	/// <summary>
	/// Returns the same path as urlGameObject below, but the two are separate literals, so editing
	/// one does not change the other.
	/// </summary>
	public string abGOFileName {
		get{return "Critters/tomato_earth";} 
		set{} 
	}
	public string urlGameObject {
		get{return "Critters/tomato_earth";}
		set{}
	}
	public string urlIcon {
		get{return"bav_clobur";}
		set{}
	}
	/// <summary>
	/// Returns a fresh array on each read, so a caller that edits the result does not alter what
	/// later reads see; note it holds four keys while sfx below holds three.
	/// </summary>
	public string[] gfx {
		//Please make sure that the sequence defined here matches those defined in BattleController.BattleGFX enum type
		//You can write these in any order however you want, as long as there are string entries in this declaration.
		get{return new string[]{"EARTH_BULLETS","BURST_AURA","DEBRIS_ROCKS", "DUST_SMOKE"};} 
		set{}
	}
	public string[] sfx {
		//Please make sure that the sequence defined here matches those defined in BattleController.BattleSFX enum type
		//You can write these in any order however you want, as long as there are string entries in this declaration.
		get{
			return new string[]{
				"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx"
			};
		}
		set{}
	}
	public string urlPortrait {
		get{return"BattlePortraits/bpt_clobur";}
		set{}
	}
	/// <summary>
	/// Example: with CorporateSettings at either tested value this returns 895; any other value,
	/// including settings not named here, gives 455.
	/// </summary>
	public int hpDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 895;
			else
				return 455;
		}
		set{}
	}
	public float powerDefault {
		get{return 1;}
		set{}
	}
	/// <summary>
	/// Under the tested settings vitality starts at 0 while hpDefault is raised, so the pair reads
	/// 0 and 895 there versus 45 and 455 elsewhere.
	/// </summary>
	public int vitDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 0;
			else
				return 45;
		}
		set{}
	}
	public int strDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 70;
			else
				return 45;
		}
		set{}
	}
	public int intDefault {
		get{return 1;}
		set{}
	}
	public int agiDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 50;
			else
				return 75;
		}
		set{}
	}
	public int evasionDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 0;
			else
				return 15;
		}
		set{}
	}
	public int criticalChanceDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 5;
			else
				return 15;
		}
	 	set{}
	}
	public int resistanceDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 25;
			else
				return 20;
		}
		set{}
	}
	/// <summary>
	/// Armor and protection swing the most between branches: 120 and 140 under the tested settings
	/// against 5 and 0 for every other setting.
	/// </summary>
	public int armorDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 120;
			else
				return 5;
		}
		set{}
	}
	public int protectionDefault {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 140;
			else
				return 0;
		}
		set{}
	}
	/// <summary>
	/// The affinities use the same two-way test, with vitAffinity jumping to 370 under the tested
	/// settings against 5 elsewhere; defAffinity below is not branched and stays 20 in every case.
	/// </summary>
	public int vitAffinity {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 370;
			else
				return 5;
		}
		set{}
	}
	public int strAffinity {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 20;
			else
				return 5;
		}
		set{}
	}
	public int intAffinity {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 10;
			else
				return 0;
		}
		set{}
	}
	public int agiAffinity {
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return 10;
			else
				return 5;
		}
		set{}
	}
	public int defAffinity {
		get{return 20;}
		set{}
	}
	/// <summary>
	/// juvenilePoints and maxAdultPoints are constants; of the three point values only adultPoints
	/// depends on the setting, giving 0 or 120.
	/// </summary>
	public int juvenilePoints {
		get{return 15;}
		set{}
	}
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
		get{return 350;}
		set{}
	}
	public string family {
		get{return "Plant";}
		set{}
	}
	public string type {
		get{return "Clobur";}
		set{}
	}
	/// <summary>
	/// Uses a different test from the stat getters. One pair of settings gets the "Creature"
	/// wording and a single setting gets "Animonster". Every other setting, including the second of
	/// the pair tested by the stat getters, falls through to the "Critter" text.
	/// </summary>
	public string description{
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				return "One of the most common house plants, this Creature is used to scare pests away.";
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				return "One of the most common house plants, this Animonster is used to scare pests away.";
			else
				return "This Critter looks like the most common of house plants but is used to scare pests away.";
		}
		set{}
	}
	//The order of skills in this array should match the sequence of skills in your Mecanim bool triggers
	public CritterSkill[] skills {
		// Both branches list Pound, Earth Pellets and Acceleration in the same order, which must
		// line up with skillTriggers. The first branch uses the longer constructor form with an
		// extra integer and an expression string over ATK, EDEF, SPD and FURY. In the fifth
		// argument it passes 12, 7 and 4.5 where the other branch passes 100 for each skill.
		get{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				return new CritterSkill[]{new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 12, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Pound","b_strike", "Drop on the enemy to inflict pain. Deals earth damage.",0,"ATK - EDEF"),
				                                          new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL, 7, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Earth Pellets","s_earth_bullets", "Spit earth shards towards the enemy. Deals earth damage.",0,"( ( ( ATK * 1.5 )  + SPD  - EDEF) * ( 1 + ( .2 * FURY ) ) )"),
				                                          new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{SKILL_EFFECT.ALERT},new string[0][],"Acceleration","sp_burst_aura", "Heighten senses to increase the rate of evasion.", 100,".2 * FURY")};
			else
				return new CritterSkill[]{new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.EARTH, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 100, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Pound","b_strike", "Drop on the enemy to inflict pain. Deals earth damage."), 
				                                          new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 150, SKILL_DAMAGE_TYPE.PHYSICAL, 100, new SKILL_EFFECT[]{SKILL_EFFECT.NONE},new string[0][],"Earth Pellets","s_earth_bullets", "Spit earth shards towards the enemy. Deals earth damage."),
				                                          new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 100, new SKILL_EFFECT[]{SKILL_EFFECT.ALERT}, new string[0][], "Acceleration","sp_burst_aura", "Heighten senses to increase the rate of evasion.", 100)};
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
		get{return new string[]{"idle animation","hit", "slump", "tom_atk1","tom_atk2_wtr","tom_sup_wtr"}; }
		set{}
	}
	/// <summary>
	/// The only backing field in the class, which makes popup position the one property whose
	/// setter takes effect; each instance starts at (0.25, 2.02) and keeps its own copy.
	/// </summary>
	UnityEngine.Vector2 _batlleCritterPopupPosition = new UnityEngine.Vector2(0.25f,2.02f);
	public string critterSize{get{return "small";} set{}}
	public UnityEngine.Vector2 batlleCritterPopupPosition{get{return _batlleCritterPopupPosition;}set{_batlleCritterPopupPosition = value;}}
	}
}
