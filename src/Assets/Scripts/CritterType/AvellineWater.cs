/*
 * Supplies the fixed stats, asset paths, animation names and skills for the water-element critter
 * type through ICritterTypeLookup properties. Each stat that depends on the setting reads
 * Networking.CorporateSettings on every access. It returns one number for TELNOTIX or MIRIZO and
 * another for every other value. Array and skill getters build new objects on every call. Every
 * setter except the popup position's ignores the value assigned to it, so the popup position is
 * the only state an instance holds.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Has the same property set as the earth and fire types but lists the defensive stats before
	/// the affinities; the order does not change any result.
	/// </summary>
	public class AvellineWater : ICritterTypeLookup
	{
		
		/// <summary>
		/// Each instance starts at (-0.31, 2.54), and only the batlleCritterPopupPosition setter
		/// changes it.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(-.31f, 2.54f);
		public int typeStarRating {	get { return 2; } set{} }
		public string defaultName {	get { return "Coraline"; }  set{}}
		public ELEMENT element {	get { return ELEMENT.WATER; } set{} }
		public string abGOFileName{ get{ return "Critters/aveline_earth"; } set {} }
		public string urlGameObject { get { return "Critters/aveline_water"; }set{} }
		/// <summary>
		/// Returns three effect names, one fewer than the sfx list. Both arrays are rebuilt on
		/// every read.
		/// </summary>
		public string[] gfx { get { return new string[]{ "BEAM_UP", "WATER_TORNADO", "WATER_PILLAR" }; } set{} }
		public string[] sfx { get { return new string[]{ "hit", "edt_waterpillar", "edt_watertornado", "sp_beamupsfx" }; }set{} }
		public string urlPortrait { get { return "BattlePortraits/bpt_coraline"; } set{} }
		public string urlIcon { get { return "bav_coraline"; } set{} }
		/// <summary>
		/// Returns 1000 under TELNOTIX or MIRIZO and 475 otherwise. The setting is read on each
		/// get, and assignments are ignored.
		/// </summary>
		public int hpDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 1000;
				}
				return 475;
			}
			set{}
		}
		public float powerDefault
		{
			get
			{
				return 1;
			}
			set{}
		}
		/// <summary>
		/// Returns 0 under the tested settings and 50 otherwise; strDefault moves from 1 to 60 at
		/// the same time.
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
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 60;
				} 
				return 1;
			}
			set{}
		}
		public int intDefault
		{
			get
			{
				return 80;
			}
			set{}
		}
		/// <summary>
		/// Returns 190 under the tested settings against 35 otherwise, the largest agiDefault of
		/// the three Avelline types.
		/// </summary>
		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 190;
				}
				return 35;
			}
			set{}
		}
		/// <summary>
		/// Returns 0 under the tested settings and 1 otherwise.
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
					return 8;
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
					return 22; 
				}
				return 20;
			}
			set{}
		}
		public int armorDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 100; 
				}
				return 5;
			}
			set{}
		}
		/// <summary>
		/// Returns 50 under the tested settings and 15 otherwise. Among the three Avelline types
		/// this gap is the smallest, since earth and fire both reach 150.
		/// </summary>
		public int protectionDefault {
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 50;
				}
				return 15;
			}  
			set{}
		}
		/// <summary>
		/// Returns 420 under the tested settings against 5 otherwise.
		/// </summary>
		public int vitAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 420; 
				}
				return 5;
			}
			set{}
		}
		/// <summary>
		/// Returns 0 on the default path, so this affinity adds nothing outside the two tested
		/// settings.
		/// </summary>
		public int strAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 10; 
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
					return 10; 
				}
				return 5;
			}
			set{}
		}
		/// <summary>
		/// Returns 30 under the tested settings, the highest of this type's non-vitality affinities
		/// in that branch.
		/// </summary>
		public int agiAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 30; 
				}
				return 5;
			}
			set{}
		}
		/// <summary>
		/// Returns 30 whatever the setting.
		/// </summary>
		public int defAffinity { get{ return 30; } set{}}
		public int juvenilePoints {	get { return 15; } set{}}
		/// <summary>
		/// Returns 0 under the tested settings and 120 otherwise. juvenilePoints stays 15 and
		/// maxAdultPoints stays 350 in both cases.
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
		public int maxAdultPoints {	get { return 350; } set{}}
		public string family {	get { return "Bug"; } set {} }
		public string type {	get { return "Coraline"; } set {} }
		/// <summary>
		/// The checks run in order: LANTEVIA or LANTEVIA_DEMO, then TELNOTIX, then the default.
		/// MIRIZO groups with TELNOTIX in the stat checks but receives the default text here.
		/// </summary>
		public string description {	
			get
			{ 
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "Don't let this cute bug Creature fool you, it is always in cahoots with Chenyl in scheming and playing pranks on people."; 
				}
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "Don't let this cute bug Animonster fool you, it is always in cahoots with Chenyl in scheming and playing pranks.";
				}
				return "Don't let this cute bug Critter fool you. It is always in cahoots with Chenyl in scheming and playing pranks on people."; 
			}
			set{}
		}
		/// <summary>
		/// Builds three new CritterSkill objects on every read, in the same basic, secondary and
		/// support order as skillTriggers.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// In this branch the fifth arguments are 14, 7 and 4.5, and each skill has a
					// formula. Read as written, Whirlpool's "ATK - EDEF" with ATK 100 and EDEF 30
					// gives 70. Water Pillar has 20 in the spCostPercentage position, while the
					// fire type has 0 there.
					return new CritterSkill[]
					{
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.BASIC,
						                 ELEMENT.WATER,
						                 115,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 14,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
						                 new string[][]{ },	//special effect description
						                 "Whirlpool",	//displayName
						                 "b_water_tornado",	//assetUrlSuffix
						                 "Cast a spell to drown the enemy. Deals water damage.",
										0,
										"ATK - EDEF",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SECONDARY,
						                 ELEMENT.WATER,
						                 175,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 7,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
						                 new string[][]{ },
						                 "Water Pillar",
						                 "s_water_pillar",
						                 "Conjure a waterspout to engulf the enemy. Deals water damage.",
										20,
										"( ( ( ATK * 1.2 ) + PROT - EDEF ) * ( 1 + ( .2 * FURY ) ) )",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SUPPORT,
						                 ELEMENT.WATER,
						                 0,
						                 SKILL_DAMAGE_TYPE.NONE,
						                 4.5f,
										new SKILL_EFFECT[]{ SKILL_EFFECT.ADDLE },
										new string[][]{ },
										"Overwhelm",
						                 "sp_beam_up",
						                 "Casts a curse that lowers the magical defense of the enemy.",
										90,
										".2 * FURY",
						                 1)
					};

				}

				// Every skill here gets 100f as its fifth argument and string.Empty in place of a
				// formula. The third arguments (115, 175, 0) and the spCostPercentage values (0,
				// 20, 90) match the other branch. Only Overwhelm's description wording differs.
				return new CritterSkill[]
				{
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.BASIC,
					                 ELEMENT.WATER,
					                 115,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
					                 new string[][]{ },	//special effect description
					                 "Whirlpool",	//displayName
					                 "b_water_tornado",	//assetUrlSuffix
					                 "Cast a spell to drown the enemy. Deals water damage.",
									0,
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SECONDARY,
					                 ELEMENT.WATER,
					                 175,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
					                 new string[][]{ },
					                 "Water Pillar",
					                 "s_water_pillar",
					                 "Conjure a waterspout to engulf the enemy. Deals water damage.",
									20,
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SUPPORT,
					                 ELEMENT.WATER,
					                 0,
					                 SKILL_DAMAGE_TYPE.NONE,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.ADDLE },
					                 new string[][]{ },
					                 "Overwhelm",
					                 "sp_beam_up",
					                 "Casts a curse that lowers the magic protection of the enemy.",
									90,
					                 string.Empty,
					                 1)
				};
			}
			set{}
		}
		/// <summary>
		/// Holds one trigger per skill, in the same order as the skills array.
		/// </summary>
		public string[] skillTriggers	{	get{ return new string[]{ "do_basic", "do_secondary", "do_support" }; } 						set{}	}
		public string[] otherAnimTriggers{	get{ return new string[]{ "do_idle", "do_hit", "is_slumping" }; } 								set{}	}
		/// <summary>
		/// Holds the same six state names as the earth and fire types.
		/// </summary>
		public string[] animStates		{	get{ return new string[]{"aveline_idle", "aveline_hit", "aveline_slumping", "aveline_basic", "aveline_secondary", "aveline_casting"}; }	set{}}
		public string critterSize { get { return "medium"; } set{} }

		/// <summary>
		/// The only property whose setter stores its value. The getter returns a Vector2 copy, so
		/// editing the returned value's fields has no effect until the whole vector is assigned
		/// back.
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
