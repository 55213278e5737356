/*
 * Gives one four-star fire critter type its fixed stats, asset paths, skills and animation names
 * through the ICritterTypeLookup members. Most values come straight from getters, and many of
 * those branch on Networking.CorporateSettings, read anew on each access. TELNOTIX and MIRIZO get
 * one stat and skill table, every other setting gets a second, and the description text splits
 * three ways instead. Assigning to any property except batlleCritterPopupPosition has no effect,
 * so that position is the only value an instance can change.
 */
using UnityEngine;

namespace zalsario
{
	public class IgkniteFeera : ICritterTypeLookup
	{

		/// <summary>
		/// Empty: every value is produced by the getters, so instances differ only in their popup
		/// position.
		/// </summary>
		public IgkniteFeera ()
		{
		}
		
		public int 					typeStarRating							{ get { return 4; } set {} }
		public string 				defaultName								{ get { return "Feera"; } set {} }
		public ELEMENT				element									{ get { return ELEMENT.FIRE; } set {} }
		public string				abGOFileName							{ get { return "Critters/igknite_feera"; } set {} }
		public string				urlGameObject							{ get { return "Critters/igknite_feera"; } set {} }
		public string				urlIcon									{ get { return "bav_igknite_feera"; } set {} }
		/// <summary>
		/// A fresh empty array for gfx and a fresh one-entry array for sfx are built on each read,
		/// so edits to a returned array do not carry over to later reads.
		/// </summary>
		public string[]				gfx										{ get { return new string[0]; } set {} }
		public string[]				sfx										{ get { return new string[] { "hit" }; } set {} }
		public string				urlPortrait								{ get { return "BattlePortraits/bpt_igknite_feera"; } set {} }
		public int 					hpDefault
		{
			get
			{
				// TELNOTIX or MIRIZO yields 1070, and any other setting falls through to 655. Each
				// branching getter below repeats this same two-setting test, so a change to the
				// grouping has to be made in all of them.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 1070;
				return 655;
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
				return 85;
			}
			set {}
		}
		public int 					strDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 140;
				return 1;
			}
			set {}
		}
		public int 					intDefault								{ get { return 65; } set {} }
		public int 					agiDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 110;
				return 65;
			}
			set {}
		}
		public int 					evasionDefault
		{
			get
			{
				// Returns 0 on both paths, so the setting makes no difference here.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				return 0;
			}
			set {}
		}
		public int 					criticalChanceDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 5;
				return 20;
			}
			set {}
		}
		public int 					resistanceDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 33;
				return 20;
			}
			set {}
		}
		public int 					armorDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 180;
				return 20;
			}
			set {}
		}
		public int 					protectionDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 200;
				return 20;
			}
			set {}
		}
		public int 					vitAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 598;
				return 7;
			}
			set {}
		}
		public int 					strAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 50;
				return 0;
			}
			set {}
		}
		public int 					intAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 50;
				return 7;
			}
			set {}
		}
		public int 					agiAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 20;
				return 7;
			}
			set {}
		}
		public int 					defAffinity
		{
			get
			{
				// Unlike Igknite's constant defAffinity, this one branches: 20 under TELNOTIX or
				// MIRIZO, 16 otherwise.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 20;
				return 16;
			}
			set {}
		}
		public int 					juvenilePoints							{ get { return 15; } set {} }
		public int 					adultPoints
		{
			get
			{
				// Yields 0 under TELNOTIX or MIRIZO and 120 otherwise. maxAdultPoints below is a
				// constant 600 under every setting.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				return 120;
			}
			set {}
		}
		public int 					maxAdultPoints							{ get { return 600; } set {} }
		public string				family									{ get { return "Demon"; } set {} }
		public string				type									{ get { return "Feera"; } set {} }
		public string 				description
		{
			get
			{
				// LANTEVIA and LANTEVIA_DEMO get "Creature" and TELNOTIX gets "Animonster" with
				// slightly different wording. MIRIZO and every other setting fall to the "Critter"
				// text. The escaped \" sequences put literal quote marks into the text.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
					return "This demon Creature is known for its epic mood swings - sweet one moment, the devil incarnate the next. So be careful, there's a reason they say, \"Hell hath no fury like a Feera scorned.\"";
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
					return "This demon Animonster is known for its epic mood swings - sweet one moment, evil incarnate the next. So be careful, there's a reason they say \"Hell hath no fury like a Feera scorned.\"";
				return "This demon Critter is known for its epic mood swings - sweet one moment, the devil incarnate the next. So be careful, there's a reason they say, \"Hell hath no fury like a Feera scorned.\"";
			}
			set {}
		}
		
		//Right now I specify basic, secondary, and support for all
		public CritterSkill[]		skills
		{
			// Returns a newly built array of three skills on each read, ordered basic, secondary,
			// support. The TELNOTIX/MIRIZO table gives each skill an expression and a fifth
			// argument of 12, 7 or 4.5, and the other table uses 100 with string.Empty. The
			// support skill's third argument is 100 in both tables.
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
				{
					// Read as written, the secondary expression with SPD 110, DEF 50, PROT 40,
					// EDEF 100 and FURY 3 gives (200 - 100) * (1 + 0.6) = 160. With FURY 3 the
					// support expression ".2 * FURY" gives 0.6.
					return new CritterSkill[]
					{
						new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.MAGICAL, 12f, new SKILL_EFFECT[1], new string[0][], "Charged Throw", "b_chgdthrow", "Throws an infused weapon at the opponent. Deals neutral damage.", 5, "ATK - EDEF", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.NEUTRAL, 150, SKILL_DAMAGE_TYPE.MAGICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Pertinacious Charge", "s_arc_infusion", "Trounce the enemy with sheer strength of willpower. Deals neutral damage.", 0, "(SPD + DEF + PROT - EDEF) * ( 1 + (FURY * .2))", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 100, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[] { SKILL_EFFECT.STONESKIN }, new string[0][], "Tempering", "sp_tempering", "Use intense heat to Increase armor.", 100, ".2 * FURY", 1f )
					};
				}
				return new CritterSkill[]
				{
					new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Charged Throw", "b_chgdthrow", "Throws an infused weapon at the opponent. Deals neutral damage.", 5, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.NEUTRAL, 150, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Pertinacious Charge", "s_arc_infusion", "Trounce the enemy with sheer strength of willpower. Deals neutral damage.", 0, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 100, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[] { SKILL_EFFECT.STONESKIN }, new string[0][], "Tempering", "sp_tempering", "Use intense heat to Increase armor.", 100, string.Empty, 1f )
				};
			}
			set {}
		}
		
		
		/// <summary>
		/// Index for index these match the skills order: basic, secondary, support.
		/// </summary>
		public string[]     skillTriggers                        	{ get { return new string[] { "do_basic", "do_secondary", "do_support" }; } set {} }
		
		public string[]     otherAnimTriggers                      	{ get { return new string[] { "do_idle", "do_hit", "is_slumping" }; } set {} }
		
		/// <summary>
		/// Six names: the idle, hit and slump states, then the three skill states, all with the
		/// "feera_" prefix.
		/// </summary>
		public string[]     animStates                             	{ get { return new string[] { "feera_idle", "feera_hit", "feera_slump", "feera_basic", "feera_secondary", "feera_support" }; } set {} }
		
		
		/// <summary>
		/// Starts at (-0.20, 2.39) for each new instance and changes only through the property
		/// below.
		/// </summary>
		private Vector2      _batlleCritterPopupPosition              	= new Vector2( -.20f , 2.39f );
		
		
		#region ICritterTypeLookupInterface
		//Used to define the critters pedestal- small, medium, or large
		public string				critterSize								{ get { return "small"; } set {} }
		/// <summary>
		/// The one property whose setter keeps the value. The change is held per instance, so a
		/// fresh instance starts again at (-0.20, 2.39).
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
