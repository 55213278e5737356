/*
 * Supplies the fixed stats, asset paths, animation names and skills for the earth-element critter
 * type, all through ICritterTypeLookup properties. Most numeric getters read the static
 * Networking.CorporateSettings on every access. They return one value when it equals TELNOTIX or
 * MIRIZO and another value otherwise, so a result can change if that setting changes between
 * reads. The array and skill getters build new objects on each call. Every setter except the popup
 * position's ignores the value assigned to it, so only the popup position is per-instance state.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Holds no constructor logic; apart from the popup-position field, every result comes straight
	/// from a getter.
	/// </summary>
	public class AvellineEarth : ICritterTypeLookup
	{
		
		/// <summary>
		/// Every new instance starts at (-0.31, 2.54). This is the only stored state, and only the
		/// batlleCritterPopupPosition setter changes it.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(-.31f, 2.54f);
		public int typeStarRating {	get { return 3; } set{} }
		public string defaultName {	get { return "Gwendoline"; }  set{}}
		public ELEMENT element {	get { return ELEMENT.EARTH; } set{} }
		/// <summary>
		/// Returns the same path as urlGameObject below.
		/// </summary>
		public string abGOFileName{ get{ return "Critters/aveline_earth"; } set {} }
		public string urlGameObject { get { return "Critters/aveline_earth"; }set{} }
		/// <summary>
		/// A new array is built on every read, so a caller that edits the returned array does not
		/// change what later reads return.
		/// </summary>
		public string[] gfx { get { return new string[]{ "EARTH_CLAMP", "BEAM_UP", "EARTH_PILLAR", "DEBRIS_ROCKS", "STUN_HALO" }; } set{} }
		public string[] sfx { get { return new string[]{ "hit", "earth_clamp_sfx", "edt_earthpillar", "sp_beamupsfx" }; }set{} }
		public string urlPortrait { get { return "BattlePortraits/bpt_gwendoline"; } set{} }
		public string urlIcon { get { return "bav_gwendoline"; } set{} }
		public string skillAtlas { get { return "Critters/Atlases/aveline_earth_atlas"; } set{} }
		/// <summary>
		/// Reads the setting on every get and returns 1030 for TELNOTIX or MIRIZO, otherwise 450.
		/// Because the setter is empty, code such as hpDefault = 500 has no effect, and the next
		/// read still returns 450 or 1030.
		/// </summary>
		public int hpDefault
		{
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 1030;
				}
				return 450;
			} 
			set{}
		}
		/// <summary>
		/// Returns the same value under every setting.
		/// </summary>
		public float powerDefault
		{
			get
			{
				return 1;
			}
			set{}
		}
		/// <summary>
		/// Returns 0 under the two tested settings and 50 otherwise. Other stats move the opposite
		/// way under those settings: strDefault goes from 1 to 110 and armorDefault from 0 to 200.
		/// </summary>
		public int vitDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 50;
			}
			set{}
		}
		public int strDefault
		{
			get 
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 110; 
				} 
				return 1;
			}
			set{}
		}
		/// <summary>
		/// Does not depend on the setting, unlike most of its neighbours.
		/// </summary>
		public int intDefault
		{
			get
			{
				return 75;
			}
			set{}
		}
		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 60; 
				} 
				return 30;
			}
			set{}
		}
		/// <summary>
		/// Returns 545 under the tested settings against 4 otherwise, the widest gap among this
		/// type's affinities.
		/// </summary>
		public int vitAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 545; 
				}
				return 4;
			}
			set{}
		}
		/// <summary>
		/// Returns 0 on the default path, so under any other setting this affinity adds nothing.
		/// </summary>
		public int strAffinity
		{
			get 
			{ 
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 40;
				}
				return 0;
			}
			set{}
		}
		public int intAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20; 
				}
				return 4;
			}
			set{}
		}
		public int agiAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20; 
				}
				return 4;
			}
			set{}
		}
		/// <summary>
		/// Returns 40 whatever the setting.
		/// </summary>
		public int defAffinity { get{ return 40; } set{}}
		/// <summary>
		/// Is 0 under the tested settings and 1 otherwise, the same pattern as vitDefault.
		/// </summary>
		public int evasionDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 1;
			}
			set{}
		}
		public int criticalChanceDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 7;
				}
				return 1;
			}
			set{}
		}
		public int resistanceDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 20; 
				} 
				return 15;
			}
			set{}
		}
		public int armorDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 200;
				}
				return 0;
			}
			set{}
		}
		public int protectionDefault 
		{ 
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 150;
				}
				return 10;
			}  
			set{}
		}
		public int juvenilePoints {	get { return 15; } set{}}
		/// <summary>
		/// Returns 0 under the tested settings and 120 otherwise. juvenilePoints (15) and
		/// maxAdultPoints (450) stay the same in both cases.
		/// </summary>
		public int adultPoints {	
			get 
			{ 
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 120;
			} 
			set{}
		}
		public int maxAdultPoints {	get { return 450; } set{}}
		public string family {	get { return "Bug"; } set {} }
		public string type {	get { return "Gwendoline"; } set {} }
		/// <summary>
		/// The checks run in order: LANTEVIA or LANTEVIA_DEMO first, then TELNOTIX, and anything
		/// else gets the default text. MIRIZO sits with TELNOTIX in every stat check, but here it
		/// falls through to the default text.
		/// </summary>
		public string description {	
			get
			{ 
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This bug Creature seldom flies as it easily gets tired. Luckily, it has the power to create resting areas of sorts from rocks."; 
				}
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This bug Animonster tires quickly. It rarely flies, but can rest aywhere.";
				}
				return "This bug Critter seldom flies as it easily gets tired. Luckily, it has the power to create resting areas of sorts from rocks."; 
			}
			set{}
		}
		/// <summary>
		/// Builds three new CritterSkill objects on every read, in basic, secondary and support
		/// order, the same order as the entries of skillTriggers.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// In this branch the fifth arguments are 14, 7 and 4.5, and each skill has a
					// formula string. Read as written, the Earth Pillar formula with ATK 100, PROT
					// 50, EDEF 30 and FURY 1 gives (120 + 50 - 30) * 1.2 = 168. Overwhelm uses "20
					// * FURY" and has 100 in the spCostPercentage position.
					return new CritterSkill[]
					{
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.BASIC,
						                 ELEMENT.EARTH,
						                 115,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 14,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
						                 new string[][]{ },	//special effect description
						                 "Earth Clamp",	//displayName
						                 "b_earth_clamp",	//assetUrlSuffix
						                 "Cast a spell to crush the enemy. Deals earth damage.",
										0,							
						                 "ATK - EDEF",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SECONDARY,
						                 ELEMENT.EARTH,
						                 160,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 7,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
						                 new string[][]{ },
						                 "Earth Pillar",
						                 "s_earth_pillar",
						                 "Conjures an earth spike to pierce the enemy. Deals earth damage.",
										0,
										 " ( ( ATK * 1.2 ) + PROT - EDEF ) * ( 1 + ( .2 * FURY ) ) ",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SUPPORT,
						                 ELEMENT.EARTH,
						                 0,
						                 SKILL_DAMAGE_TYPE.NONE,
						                 4.5f,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.ADDLE },
						                 new string[][]{ },
						                 "Overwhelm",
						                 "sp_beam_up",
						                 "Casts a curse that lowers the magical defense of the enemy.",
										 100,
						                 "20 * FURY",
						                 1)
					};

				}

				// Every skill here gets 100f as its fifth argument and string.Empty where the
				// other branch has a formula. The third arguments (115, 160, 0), the effects and
				// the names match the other branch. Only Overwhelm's description differs, reading
				// "magic protection" instead of "magical defense".
				return new CritterSkill[]
				{
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.BASIC,
					                 ELEMENT.EARTH,
					                 115,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
					                 new string[][]{ },	//special effect description
					                 "Earth Clamp",	//displayName
					                 "b_earth_clamp",	//assetUrlSuffix
					                 "Cast a spell to crush the enemy. Deals earth damage.",
									0,		//spCostPercentage					
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SECONDARY,
					                 ELEMENT.EARTH,
					                 160,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
					                 new string[][]{ },
					                 "Earth Pillar",
					                 "s_earth_pillar",
					                 "Conjures an earth spike to pierce the enemy. Deals earth damage.",
									0,
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SUPPORT,
					                 ELEMENT.EARTH,
					                 0,
					                 SKILL_DAMAGE_TYPE.NONE,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.ADDLE },
					                 new string[][]{ },
					                 "Overwhelm",
					                 "sp_beam_up",
					                 "Casts a curse that lowers the magic protection of the enemy.",
									100,
					                 string.Empty,
					                 1)
				};
			}
			set{}
		}
		/// <summary>
		/// Holds one trigger name for each of the three skills, rebuilt on every read.
		/// </summary>
		public string[] skillTriggers	{	get{ return new string[]{ "do_basic", "do_secondary", "do_support" }; } 						set{}	}
		/// <summary>
		/// Holds three triggers for idle, hit and slumping, separate from the skill triggers.
		/// </summary>
		public string[] otherAnimTriggers{	get{ return new string[]{ "do_idle", "do_hit", "is_slumping" }; } 								set{}	}
		/// <summary>
		/// All six state names use the aveline_ prefix, and the fire and water types return the
		/// identical list.
		/// </summary>
		public string[] animStates		{	get{ return new string[]{"aveline_idle", "aveline_hit", "aveline_slumping", "aveline_basic", "aveline_secondary", "aveline_casting"}; }	set{}}
		public string critterSize { get { return "medium"; } set{} }

		/// <summary>
		/// The only property whose setter keeps the value. Vector2 is a struct, so the getter
		/// returns a copy: changing x on the returned value leaves the stored position unchanged
		/// until the whole vector is assigned back.
		/// </summary>
		public Vector2 batlleCritterPopupPosition {
			get {
				return _batlleCritterPopupPosition;
			}
			set {
				_batlleCritterPopupPosition = value;
			}
		}
	}
}
