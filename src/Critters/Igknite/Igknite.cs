/*
 * Supplies the fixed stats, asset paths, skills and animation names for one critter type through
 * the ICritterTypeLookup members, with almost every value hard-coded in a getter. Many getters
 * check Networking.CorporateSettings, which is read again on each access. TELNOTIX and MIRIZO
 * share one stat and skill table, and every other setting gets a second. The description text uses
 * its own three-way split instead. Every setter except batlleCritterPopupPosition's ignores the
 * assigned value, so the popup position is the only state an instance holds.
 */
using UnityEngine;

namespace zalsario
{
	public class Igknite : ICritterTypeLookup
	{

		/// <summary>
		/// Does nothing: all data comes from getters, so any two instances return the same values
		/// except for the popup position.
		/// </summary>
		public Igknite ()
		{
		}
		
		public int 					typeStarRating							{ get { return 3; } set {} }
		public string 				defaultName								{ get { return "Igknite"; } set {} }
		public ELEMENT				element									{ get { return ELEMENT.FIRE; } set {} }
		public string				abGOFileName							{ get { return "Critters/igknite"; } set {} }
		public string				urlGameObject							{ get { return "Critters/igknite"; } set {} }
		public string				urlIcon									{ get { return "bav_igknite"; } set {} }
		/// <summary>
		/// Each read builds a new array (empty here, one entry for sfx), so a caller that edits the
		/// returned array does not change what the next read returns.
		/// </summary>
		public string[]				gfx										{ get { return new string[0]; } set {} }
		public string[]				sfx										{ get { return new string[] { "hit" }; } set {} }
		public string				urlPortrait								{ get { return "BattlePortraits/bpt_igknite"; } set {} }
		public int 					hpDefault
		{
			get
			{
				// Under TELNOTIX or MIRIZO this yields 970, and under any other setting, LANTEVIA
				// for example, it falls through to 655. The same two-setting test is repeated in
				// each branching getter below, so moving a setting between groups means editing
				// every one of them.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 970;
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
					return 130;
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
					return 100;
				return 65;
			}
			set {}
		}
		public int 					evasionDefault
		{
			get
			{
				// Both branches return 0, so this value is the same under every setting.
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
					return 30;
				return 20;
			}
			set {}
		}
		public int 					armorDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 170;
				return 20;
			}
			set {}
		}
		public int 					protectionDefault
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 180;
				return 20;
			}
			set {}
		}
		public int 					vitAffinity
		{
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 625;
				return 7;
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
		public int 					defAffinity								{ get { return 20; } set {} }
		public int 					juvenilePoints							{ get { return 15; } set {} }
		public int 					adultPoints
		{
			get
			{
				// Yields 0 under TELNOTIX or MIRIZO and 120 otherwise, while maxAdultPoints below
				// stays 450 under every setting.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
					return 0;
				return 120;
			}
			set {}
		}
		public int 					maxAdultPoints							{ get { return 450; } set {} }
		public string				family									{ get { return "Demon"; } set {} }
		public string				type									{ get { return "Igknite"; } set {} }
		public string 				description
		{
			get
			{
				// LANTEVIA and LANTEVIA_DEMO get the "Creature" wording and TELNOTIX gets
				// "Animonster". Every other setting, MIRIZO included, falls through to the
				// "Critter" text, so MIRIZO is not grouped with TELNOTIX here as it is in the stat
				// getters.
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO )
					return "This demon Creature is the embodiment of chivalry. Too bad its rather unholy origin is frowned upon by the Brotherhood of Knights.";
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX )
					return "This demon Animonster is the embodiment of chivalry. Too bad its rather unholy origin is frowned upon by the Brotherhood of Knights.";
				return "This demon Critter is the embodiment of chivalry. Too bad its rather unholy origin is frowned upon by the Brotherhood of Knights.";
			}
			set {}
		}
		
		//Right now I specify basic, secondary, and support for all
		public CritterSkill[]		skills
		{
			// Builds a new three-element array on each read, ordered basic, secondary, support. In
			// the TELNOTIX/MIRIZO table each skill has an expression string and a fifth argument
			// of 12, 7 or 4.5. In the other table that argument is 100 for each skill and the
			// expression is string.Empty.
			get
			{
				if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
				{
					// As written, the secondary skill's expression with ATK 100, DEF 50, PROT 30,
					// EDEF 80 and FURY 2 works out to (180 - 80) * (1 + 0.3) = 130.
					return new CritterSkill[]
					{
						new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.MAGICAL, 12f, new SKILL_EFFECT[1], new string[0][], "Charged Throw", "b_chgdthrow", "Throws an infused weapon at the opponent. Deals neutral damage.", 5, "ATK - EDEF", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.NEUTRAL, 150, SKILL_DAMAGE_TYPE.MAGICAL, 7f, new SKILL_EFFECT[1], new string[0][], "Pertinacious Charge", "s_arc_infusion", "Trounce the enemy with sheer strength of willpower. Deals neutral damage.", 0, "( ( ATK + DEF + PROT ) - EDEF) * ( 1 + (.15 * FURY ) )", 1f ),
						new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[] { SKILL_EFFECT.STONESKIN }, new string[0][], "Tempering", "sp_tempering", "Use intense heat to Increase armor.", 100, "20 * FURY", 1f )
					};
				}
				return new CritterSkill[]
				{
					new CritterSkill( SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 110, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Charged Throw", "b_chgdthrow", "Throws an infused weapon at the opponent. Deals neutral damage.", 5, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.NEUTRAL, 150, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[1], new string[0][], "Pertinacious Charge", "s_arc_infusion", "Trounce the enemy with sheer strength of willpower. Deals neutral damage.", 0, string.Empty, 1f ),
					new CritterSkill( SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[] { SKILL_EFFECT.STONESKIN }, new string[0][], "Tempering", "sp_tempering", "Use intense heat to Increase armor.", 100, string.Empty, 1f )
				};
			}
			set {}
		}
		
		
		/// <summary>
		/// The entries line up index for index with the order of the skills array: basic,
		/// secondary, support.
		/// </summary>
		public string[]     skillTriggers                       	{ get { return new string[] { "do_basic", "do_secondary", "do_support" }; } set {} }
		
		public string[]     otherAnimTriggers                       { get { return new string[] { "do_idle", "do_hit", "is_slumping" }; } set {} }
		
		/// <summary>
		/// Holds six names: the idle, hit and slump states first, then the basic, secondary and
		/// support states, each with the "igknite_" prefix.
		/// </summary>
		public string[]     animStates                              { get { return new string[] { "igknite_idle", "igknite_hit", "igknite_slump", "igknite_basic", "igknite_secondary", "igknite_support" }; } set {} }
		
		
		/// <summary>
		/// Set to (-0.20, 2.39) for each new instance; this is the only field a setter can change.
		/// </summary>
		private Vector2      _batlleCritterPopupPosition             = new Vector2( -.20f , 2.39f );
		
		
		#region ICritterTypeLookupInterface
		//Used to define the critters pedestal- small, medium, or large
		public string				critterSize								{ get { return "small"; } set {} }
		/// <summary>
		/// Unlike the other properties, the setter stores the value. A change lasts only for this
		/// instance, and a new instance starts again at (-0.20, 2.39).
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
