/*
 * Supplies the fixed stats, asset paths, animation names and skills for the fire-element critter
 * type through ICritterTypeLookup properties. Each stat that depends on the setting reads
 * Networking.CorporateSettings on every access. It returns one number for TELNOTIX or MIRIZO and
 * another for every other value. Arrays and skills are rebuilt on each read, and all setters
 * except the popup position's ignore the value assigned to them. The popup position is therefore
 * the only state an instance keeps.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Its shape matches the earth and water types; only the returned values differ.
	/// </summary>
	public class AvellineFire : ICritterTypeLookup
	{
		
		/// <summary>
		/// Each instance starts at (-0.31, 2.54), and only the batlleCritterPopupPosition setter
		/// changes it.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2(-.31f, 2.54f);
		/// <summary>
		/// Returns 2, where the earth type returns 3.
		/// </summary>
		public int typeStarRating {	get { return 2; } set{} }
		public string defaultName {	get { return "Frauline"; }  set{}}
		public ELEMENT element {	get { return ELEMENT.FIRE; } set{} }
		public string abGOFileName{ get{ return "Critters/aveline_earth"; } set {} }
		public string urlGameObject { get { return "Critters/aveline_fire"; }set{} }
		/// <summary>
		/// Returns a new four-name array on every read, so changes a caller makes to it do not
		/// last.
		/// </summary>
		public string[] gfx { get { return new string[]{ "FIRE_DAMAGE", "FIRE_COMBUST", "BEAM_UP", "FIRE_PILLAR" }; } set{} }
		public string[] sfx { get { return new string[]{ "hit", "edt_firepillar", "fire_combustion_sfx", "sp_beamupsfx" }; }set{} }
		public string urlPortrait { get { return "BattlePortraits/bpt_frauline"; } set{} }
		public string urlIcon { get { return "bav_frauline"; } set{} }
		/// <summary>
		/// Returns 940 under TELNOTIX or MIRIZO and 460 otherwise. The setting is read on each get,
		/// and the empty setter ignores any assignment.
		/// </summary>
		public int hpDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 940;
				}
				return 460;
			}
			set{}
		}
		/// <summary>
		/// Returns 1 under every setting.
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
		/// Returns 0 under the tested settings and 45 otherwise, while strDefault moves from 1 to
		/// 90 and armorDefault from 5 to 140.
		/// </summary>
		public int vitDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 45;
			}
			set{}
		}
		public int strDefault
		{
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 90;
				} 
				return 1;
			}
			set{}
		}
		/// <summary>
		/// Returns 85 whatever the setting, the highest intDefault of the three Avelline types.
		/// </summary>
		public int intDefault
		{
			get
			{
				return 85;
			}
			set{}
		}
		public int agiDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 80; 
				} 
				return 35;
			}
			set{}
		}
		/// <summary>
		/// Returns 430 under the tested settings against 5 otherwise.
		/// </summary>
		public int vitAffinity
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 430;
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
					return 30;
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
					return 30;
				} 
				return 5;
			}
			set{}
		}
		public int agiAffinity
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
		/// Returns 10 whatever the setting.
		/// </summary>
		public int defAffinity { get{ return 10; } set{}}
		/// <summary>
		/// Returns 0 under the tested settings and 2 otherwise.
		/// </summary>
		public int evasionDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 0;
				}
				return 2;
			}
			set{}
		}
		/// <summary>
		/// Returns 10 under the tested settings and 5 otherwise.
		/// </summary>
		public int criticalChanceDefault {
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
		public int resistanceDefault {
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 23; 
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
					return 140;
				} 
				return 5;
			}
			set{}
		}
		public int protectionDefault {
			get{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					return 150;
				}
				return 5;
			}  
			set{}
		}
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
		public string type {	get { return "Frauline"; } set {} }
		/// <summary>
		/// The checks run in order: LANTEVIA or LANTEVIA_DEMO, then TELNOTIX, then the default. The
		/// three texts differ only in the word Creature, Animonster or Critter. MIRIZO gets the
		/// default text even though it matches TELNOTIX in the stat checks.
		/// </summary>
		public string description {	
			get
			{ 
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					return "This bug Creature is afraid of the dark and uses its power for light. A bit klutzy and should always have supervision."; 
				}
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					return "This bug Animonster is afraid of the dark and uses its power for light. A bit klutzy and should always have supervision.";
				}
				return "This bug Critter is afraid of the dark and uses its power for light. A bit klutzy and should always have supervision."; 
			}
			set{}
		}
		/// <summary>
		/// Builds three new CritterSkill objects per read, in basic, secondary and support order,
		/// matching the order of skillTriggers.
		/// </summary>
		public CritterSkill[] skills
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					// In this branch the fifth arguments are 14, 7 and 4.5, and each skill has a
					// formula. Read as written, Fire Pillar with ATK 100, PROT 50, EDEF 30 and
					// FURY 1 gives (120 + 50 - 30) * 1.2 = 168. Overwhelm uses ".2 * FURY", so
					// FURY 3 gives 0.6, and its spCostPercentage argument is 90.
					return new CritterSkill[]
					{
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.BASIC,
						                 ELEMENT.FIRE,
						                 115,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 14,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
						                 new string[][]{ },	//special effect description
						                 "Fire Combust",	//displayName
						                 "b_fire_combust",	//assetUrlSuffix
						                 "Cast a spell to burn the enemy. Deals fire damage.",
										0,
						                 "ATK - EDEF",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SECONDARY,
						                 ELEMENT.FIRE,
						                 175,
						                 SKILL_DAMAGE_TYPE.MAGICAL,
						                 7,
						                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
						                 new string[][]{ },
						                 "Fire Pillar",
						                 "s_fire_pillar",
						                 "Conjures a flame vortex to consume the enemy. Deals fire damage.",
										0,		//spCostPercentage
						                 "( ( ( ATK * 1.2 ) + PROT - EDEF ) * ( 1 + ( .2 * FURY ) ) )",
						                 1),
						new CritterSkill(
						                 SKILL_ATTACK_TYPE.SUPPORT,
						                 ELEMENT.FIRE,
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
				// formula. The third arguments (115, 175, 0), the spCostPercentage values (0, 0,
				// 90) and the effects match the other branch. Only Overwhelm's description wording
				// differs.
				return new CritterSkill[]
				{
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.BASIC,
					                 ELEMENT.FIRE,
					                 115,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE },
					                 new string[][]{ },	//special effect description
					                 "Fire Combust",	//displayName
					                 "b_fire_combust",	//assetUrlSuffix
					                 "Cast a spell to burn the enemy. Deals fire damage.",
									0,							
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SECONDARY,
					                 ELEMENT.FIRE,
					                 175,
					                 SKILL_DAMAGE_TYPE.MAGICAL,
					                 100f,
					                 new SKILL_EFFECT[]{ SKILL_EFFECT.NONE},
					                 new string[][]{ },
					                 "Fire Pillar",
					                 "s_fire_pillar",
					                 "Conjures a flame vortex to consume the enemy. Deals fire damage.",
									0,
					                 string.Empty,
					                 1),
					new CritterSkill(
					                 SKILL_ATTACK_TYPE.SUPPORT,
					                 ELEMENT.FIRE,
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
		/// Holds one trigger per skill, in the same order as the skills array, rebuilt on every
		/// read.
		/// </summary>
		public string[] skillTriggers	{	get{ return new string[]{ "do_basic", "do_secondary", "do_support" }; } 						set{}	}
		public string[] otherAnimTriggers{	get{ return new string[]{ "do_idle", "do_hit", "is_slumping" }; } 								set{}	}
		/// <summary>
		/// Holds six state names, identical to those of the earth and water types.
		/// </summary>
		public string[] animStates		{	get{ return new string[]{"aveline_idle", "aveline_hit", "aveline_slumping", "aveline_basic", "aveline_secondary", "aveline_casting"}; }	set{}}
		public string critterSize { get { return "medium"; } set{} }

		/// <summary>
		/// The only property that keeps an assigned value. The getter returns a copy of the Vector2
		/// struct, so changes to the returned value only take effect when the whole vector is
		/// assigned back.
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
