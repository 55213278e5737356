/*
 * Defines one three-star fire critter type for the ICritterTypeLookup members: stats, asset paths,
 * effect and sound names, skills and animation names. Most getters return constants, and many
 * choose between two values by testing Networking.CorporateSettings on each access. TELNOTIX and
 * MIRIZO form one group and all other settings the other. The description splits three ways
 * instead. Setters other than batlleCritterPopupPosition's discard what is assigned, so the popup
 * position is the only state an instance holds.
 */
using UnityEngine;

namespace zalsario
{
	public class JairikiFire : ICritterTypeLookup
	{
		/// <summary>
		/// No setup is needed: all values come from getters, so instances differ only in their
		/// popup position.
		/// </summary>
		public JairikiFire ()
		{
		}
		
		
		public int 					typeStarRating							{ get { return 3; } set {} }
		public string 				defaultName								{ get { return "Jairiki"; } set {} }
		public ELEMENT				element									{ get { return ELEMENT.FIRE; } set {} }
		public string				abGOFileName							{ get { return "Critters/jairiki_fire"; } set {} }
		public string				urlGameObject							{ get { return "Critters/jairiki_fire"; } set {} }
		public string				urlIcon									{ get { return "bav_jairiki"; } set {} }
		/// <summary>
		/// Each read builds a new six-entry gfx array, and sfx likewise a new three-entry one, so a
		/// caller's edits to a returned array do not persist.
		/// </summary>
		public string[]				gfx										{ get { return new string[] { "FIRE_DAMAGE", "FIRE_BALL", "FLAME_BALL", "FADE_IN", "FADE_OUT", "CLUB_AFTER_IMAGE" }; } set {} }
		public string[]				sfx										{ get { return new string[] { "hit", "sfx_fireball", "rollingball_fxsound2" }; } set {} }
		public string				urlPortrait								{ get { return "BattlePortraits/bpt_jairiki"; } set {} }
		public int 					hpDefault
		{
			get
			{
				// TELNOTIX or MIRIZO yields 950, and every other setting gets 525. The branching
				// getters below all repeat this same two-setting test.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 950;
				return 525;
			}
			set {}
		}
		public float 				powerDefault							{ get { return 1f; } set {} }
		public int 					vitDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				return 50;
			}
			set {}
		}
		public int 					strDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 120;
				return 1;
			}
			set {}
		}
		public int 					intDefault								{ get { return 80; } set {} }
		public int 					agiDefault
		{
			get
			{
				// Yields 200 under TELNOTIX or MIRIZO and 50 otherwise.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 200;
				return 50;
			}
			set {}
		}
		public int 					vitAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 550;
				return 6;
			}
			set {}
		}
		public int 					strAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 40;
				return 0;
			}
			set {}
		}
		public int 					intAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 40;
				return 6;
			}
			set {}
		}
		public int 					agiAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 20;
				return 6;
			}
			set {}
		}
		public int 					defAffinity								{ get { return 20; } set {} }
		public int 					evasionDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				// Under TELNOTIX or MIRIZO this is 0, and under other settings it is 10.
				return 10;
			}
			set {}
		}
		public int 					criticalChanceDefault
		{
			get
			{
				// Both paths return 10, so this value is the same under every setting.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 10;
				return 10;
			}
			set {}
		}
		public int 					resistanceDefault
		{
			get
			{
				// Here the TELNOTIX/MIRIZO value (25) is lower than the one for other settings
				// (35).
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 25;
				return 35;
			}
			set {}
		}
		public int 					armorDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 130;
				return 10;
			}
			set {}
		}
		public int 					protectionDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 150;
				return 10;
			}
			set {}
		}
		public int 					juvenilePoints							{ get { return 15; } set {} }
		public int 					adultPoints
		{
			get
			{
				// Yields 0 under TELNOTIX or MIRIZO and 120 otherwise, while maxAdultPoints below
				// stays 450.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				return 120;
			}
			set {}
		}
		public int 					maxAdultPoints							{ get { return 450; } set {} }
		public string				family									{ get { return "Demon"; } set {} }
		public string				type									{ get { return "Jairiki"; } set {} }
		public string 				description
		{
			get
			{
				// LANTEVIA and LANTEVIA_DEMO get "Creature" and TELNOTIX gets a shorter text.
				// MIRIZO falls to the final "Critter" text along with every other setting.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
					return "This fire demon represents strength. Being still in its toddler age, this Creature is naughty and playful most of the time.";
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
					return "This fire demon is very powerful. A toddler, he is playful most of the time.";
				return "This fire demon represents strength. Being still in its toddler age, this Critter is naughty and playful most of the time.";
			}
			set {}
		}
		
		public CritterSkill[]		skills
		{
			// A new three-skill array is built on each read, ordered basic, secondary, support.
			// Under TELNOTIX or MIRIZO the fifth argument is 11, 7 or 4.5 and each skill has an
			// expression. Otherwise that argument is 100 and the expression is string.Empty.
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
				{
					// Taken as written, the secondary expression with ATK 120, SPD 200, EDEF 180
					// and FURY 2 gives ((180 + 200) - 180) * (1 + 0.2) = 240.
					return new CritterSkill[]
					{
						new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 115, SKILL_DAMAGE_TYPE.MAGICAL, 11f, new SKILL_EFFECT[1], new string[0][], "Smash", "b_club", "Hit the enemy with a magical weapon. Deals fire damage.", 0, "ATK - EDEF", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 160, SKILL_DAMAGE_TYPE.MAGICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Fire Ball", "s_fire_ball", "Throw a ball of hot, searing flame towards the enemy. Deals fire damage.", 0, "( ( (ATK * 1.5) + SPD ) - EDEF ) * ( 1 + ( .10 * FURY ) )", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[] { SKILL_EFFECT.BERSERK }, new string[0][], "Rage", "sp_flame_ball", "Embrace inner rage to deal more damage on attacks.", 100, "20 * FURY", 1f )
					};
				}
				return new CritterSkill[]
				{
					new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 115, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Smash", "b_club", "Hit the enemy with a magical weapon. Deals fire damage.", 0, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 160, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Fire Ball", "s_fire_ball", "Throw a ball of hot, searing flame towards the enemy. Deals fire damage.", 0, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[] { SKILL_EFFECT.BERSERK }, new string[0][], "Rage", "sp_flame_ball", "Embrace inner rage to deal more damage on attacks.", 100, string.Empty, 1f )
				};
			}
			set {}
		}
		
		
		/// <summary>
		/// Order matches the skills array: basic, secondary, support.
		/// </summary>
		public string[]     skillTriggers                       	{ get { return new string[] { "do_basic", "do_secondary", "do_support" }; } set {} }
		public string[]     otherAnimTriggers                    	{ get { return new string[] { "do_idle", "do_hit", "is_slumping" }; } set {} }
		/// <summary>
		/// The fourth entry is "jairiki_basic_attack", while the others follow the "jairiki_" plus
		/// state-name pattern, so it must be used exactly as written.
		/// </summary>
		public string[]     animStates                             	{ get { return new string[] { "jairiki_idle", "jairiki_hit", "jairiki_slump", "jairiki_basic_attack", "jairiki_secondary", "jairiki_support" }; } set {} }
		
		
		/// <summary>
		/// Starts at (0.15, 3.05) for each new instance and changes only through the property
		/// below.
		/// </summary>
		private Vector2      _batlleCritterPopupPosition          	= new Vector2( 0.15f , 3.05f );
		
		
		#region ICritterTypeLookupInterface
		//Used to define the critters pedestal- small, medium, or large
		public string				critterSize								{ get { return "small"; } set {} }
		/// <summary>
		/// Its setter keeps the assigned value, unlike the other properties. The change applies to
		/// this instance alone, and a new instance starts again at (0.15, 3.05).
		/// </summary>
		public Vector2				batlleCritterPopupPosition				
		{
			get
			{
				return _batlleCritterPopupPosition;
			}
			set
			{
		    	_batlleCritterPopupPosition = value;
			}
		}
		#endregion
	}
}
