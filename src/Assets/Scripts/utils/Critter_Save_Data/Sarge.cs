/*
 * Defines an earth variant and a fire variant of one small critter through ICritterTypeLookup;
 * each returns its stats, asset keys, text and three-skill table from property getters. The two
 * variants share abGOFileName "Critters/sarge", the animation triggers and state names, the popup
 * start position and the family "Beast". They differ in urlGameObject, icon, portrait, effects,
 * sounds and stats. Most getters test Networking.CorporateSettings on every read, returning one
 * value for TELNOTIX or MIRIZO and another for every other setting. Only
 * batlleCritterPopupPosition keeps an assigned value; every other setter is empty.
 */
using UnityEngine;

namespace zalsario {
	/// <summary>
	/// Earth variant; its defaultName and type are both "Herp", and its one-star rating and stats
	/// are read-only.
	/// </summary>
	public class SargeEarth : ICritterTypeLookup
	{
		#region ICritterTypeLookup implementation
		/// <summary>
		/// Starts at (-0.43, 1.69), the same start position as SargeFire; each instance keeps its
		/// own copy once set.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2( -.43f, 1.69f );
		public int typeStarRating { get { return 1; } set{;} }
		public string defaultName { get { return "Herp"; } set{;} }
		public ELEMENT element { get { return ELEMENT.EARTH; } set{;} }
		/// <summary>
		/// Both variants return "Critters/sarge" here, but only this one also uses it for
		/// urlGameObject; SargeFire points urlGameObject at "Critters/sarge_fire".
		/// </summary>
		public string abGOFileName { get { return "Critters/sarge"; } set{;} }
		public string urlGameObject { get { return "Critters/sarge"; } set{;} }
		public string urlIcon { get { return "bav_herp"; } set{;} }
		/// <summary>
		/// The gfx and sfx arrays are rebuilt on each read, so edits to a returned array are not
		/// seen by later reads.
		/// </summary>
		public string[] gfx { get { return new string[]{"EARTH_CLAMP", "SPARKLE", "DEBRIS_ROCKS", "STUN_HALO", "GFXPOISON"}; } set{;} }
		public string[] sfx { get { return new string[]{"hit", "sparklesfx", "earth_clamp_sfx"}; } set{;} }
		public string urlPortrait { get { return "BattlePortraits/bpt_herp"; } set{;} }
		public int hpDefault { get { 
			// TELNOTIX or MIRIZO gives 925 HP and any other setting gives 545; the stats below use
			// the same two-way test unless they return a single literal.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 925;
			return 545;
		} set{;} }
		
		public float powerDefault { get { return 1.0f; } set{;} }
		public int vitDefault { get { 
			// Under TELNOTIX or MIRIZO, vit starts at 0 but its affinity is 400; under other
			// settings the values are 80 and 5.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 80;
		} set{;} }
		public int strDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 60;
			return 1;
		} set{;} }
		public int intDefault { get { return 55; } set{;} }
		public int agiDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 50;
			return 30;
		} set{;} }
		public int evasionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 1;
		} set{;} }
		public int criticalChanceDefault { get {
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 2;
			return 5;
		} set{;} }
		public int resistanceDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 30;
			return 20;
		} set{;} }
		public int armorDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 140;
			return 10;
		} set{;} }
		public int protectionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 100;
			return 10;
		} set{;} }
		
		public int vitAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 400;
			return 5;
		} set{;} }
		public int strAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 20;
			return 0;
		} set{;} }
		public int intAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 10;
			return 5;
		} set{;} }
		public int agiAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 10;
			return 5;
		} set{;} }
		/// <summary>
		/// defAffinity is 20 under every setting, whereas SargeFire returns 10.
		/// </summary>
		public int defAffinity { get { return 20; } set{;} }
		public int juvenilePoints { get { return 15; } set{;} }
		/// <summary>
		/// TELNOTIX and MIRIZO give 0 adult points and other settings give 120; maxAdultPoints is
		/// 250 for both variants under every setting.
		/// </summary>
		public int adultPoints { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 120;
		} set{;} }
		public int maxAdultPoints { get { return 250; } set{;} }
		
		public string family { get { return "Beast"; } set{;} }
		public string type { get { return "Herp"; } set{;} }
		public string description { get {
			// LANTEVIA and LANTEVIA_DEMO get the 'Creature' text, TELNOTIX gets the 'Animonster'
			// text, and every other setting, MIRIZO included, gets the 'Critter' text.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO ) return "This fluffy beast Creature becomes the opposite when it battles. Don't worry, it's still as loyal as when it was fluffy.";
			else if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ) return "This fluffy beast Animonster is not so cute when it battles. Don't worry, it remains very loyal.";
			return "This fluffy beast Critter becomes the opposite when it battles. Don't worry, its loyalty doesn't depend on it being fluffy." ;
		} set{;} }
		
		/// <summary>
		/// Read as arithmetic, the Earth Clasp text with ATK 100, DEF 40, EDEF 50 and FURY 2 gives
		/// (150 + 20 - 50) × (1 + 0.5) = 180.
		/// </summary>
		public CritterSkill[] skills { get { 
			// The branches differ beyond the formula strings. Under TELNOTIX or MIRIZO, the first
			// two skills are PHYSICAL, the support skill is NEUTRAL, and the fifth arguments are
			// 12, 7 and 4.5. Under other settings, the first two skills are MAGICAL, the support
			// skill is EARTH, and each fifth argument is 100.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 90, SKILL_DAMAGE_TYPE.PHYSICAL, 12f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Bite", "b_bite", "Lunge at the enemy and munch on them. Deals neutral damage.", 0, "ATK - EDEF", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 155, SKILL_DAMAGE_TYPE.PHYSICAL, 7f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Earth Clasp", "s_earth_clamp", "Grapple the enemy with devastating rocks. Deals earth damage.", 15, "( ( ( ATK * 1.5 ) + ( DEF * .5 ) - EDEF) * ( 1 + ( .25 * FURY ) ) )", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.NEUTRAL, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{ SKILL_EFFECT.POISON }, new string[][]{}, "Poison Fleas", "sp_sparkle", "Spreads poisonous fleas to infect the enemy.", 90, "20 * FURY", 1f)
			};
			// This is the fallback for every setting except TELNOTIX and MIRIZO; its formula
			// strings are empty, while the Earth Clasp 15 and Poison Fleas 90 arguments match the
			// other branch.
			return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 90, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Bite", "b_bite", "Lunge at the enemy and munch on them. Deals neutral damage.", 0, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.EARTH, 155, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Earth Clasp", "s_earth_clamp", "Grapple the enemy with devastating rocks. Deals earth damage.", 15, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.EARTH, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.POISON }, new string[][]{}, "Poison Fleas", "sp_sparkle", "Spreads poisonous fleas to infect the enemy.", 90, string.Empty, 1f)
			};
		} set{;} }
		/// <summary>
		/// The trigger order matches the BASIC, SECONDARY, SUPPORT order of the skill entries.
		/// </summary>
		public string[] skillTriggers { get { return new string[]{ "do_basic", "do_secondary", "do_support" }; } set{;} }
		public string[] otherAnimTriggers { get { return new string[]{ "do_idle", "do_hit", "is_slumping" }; } set{;} }
		/// <summary>
		/// These are the same six state names as SargeFire's, with idle, hit and slumping first in
		/// otherAnimTriggers order.
		/// </summary>
		public string[] animStates { get { return new string[]{ "sarge_idle", "sarge_hit", "sarge_slumping",  "sarge_basic", "sarge_secondary", "sarge_casting" }; } set{;} }
		public string critterSize { get { return "small"; } set{;} }
		/// <summary>
		/// This is the only stored property: assigning here changes later reads on this instance
		/// and leaves SargeFire and other instances untouched.
		/// </summary>
		public Vector2 batlleCritterPopupPosition { get { return _batlleCritterPopupPosition; } set{ _batlleCritterPopupPosition = value; } }
		#endregion
	}
	
	/// <summary>
	/// Fire variant named "Ferp"; it reuses the Herp animation names and asset bundle file but
	/// loads its own game object path, "Critters/sarge_fire".
	/// </summary>
	public class SargeFire : ICritterTypeLookup
	{
		#region ICritterTypeLookup implementation
		/// <summary>
		/// Same start position (-0.43, 1.69) as SargeEarth, kept per instance.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2( -.43f, 1.69f );
		public int typeStarRating { get { return 1; } set{;} }
		public string defaultName { get { return "Ferp"; } set{;} }
		public ELEMENT element { get { return ELEMENT.FIRE; } set{;} }
		public string abGOFileName { get { return "Critters/sarge"; } set{;} }
		public string urlGameObject { get { return "Critters/sarge_fire"; } set{;} }
		public string urlIcon { get { return "bav_ferp"; } set{;} }
		/// <summary>
		/// Replaces the earth effects with FIRE_DAMAGE and FIRE_COMBUST while keeping SPARKLE and
		/// GFXPOISON from the earth list.
		/// </summary>
		public string[] gfx { get { return new string[]{"FIRE_DAMAGE", "FIRE_COMBUST", "SPARKLE", "GFXPOISON"}; } set{;} }
		public string[] sfx { get { return new string[]{"hit", "sparklesfx", "fire_combustion_sfx"}; } set{;} }
		public string urlPortrait { get { return "BattlePortraits/bpt_ferp"; } set{;} }
		
		public int hpDefault { get { 
			// TELNOTIX or MIRIZO gives 875 HP and other settings give 525. Under TELNOTIX or
			// MIRIZO, this variant has lower HP and armor than SargeEarth (armor 100 against 140)
			// but higher agility (100 against 50).
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 875;
			return 525;
		} set{;} }
		
		public float powerDefault { get { return 1.0f; } set{;} }
		public int vitDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 75;
		} set{;} }
		public int strDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 70;
			return 1;
		} set{;} }
		public int intDefault { get { return 60; } set{;} }
		public int agiDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 100;
			return 30;
		} set{;} }
		public int evasionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 1;
		} set{;} }
		public int criticalChanceDefault { get {
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 4;
			return 5;
		} set{;} }
		public int resistanceDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 27;
			return 20;
		} set{;} }
		public int armorDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 100;
			return 10;
		} set{;} }
		/// <summary>
		/// Protection under TELNOTIX or MIRIZO is 130 here, against 100 for SargeEarth; both
		/// variants return 10 under other settings.
		/// </summary>
		public int protectionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 130;
			return 10;
		} set{;} }
		
		public int vitAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 380;
			return 5;
		} set{;} }
		public int strAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 20;
			return 0;
		} set{;} }
		public int intAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 20;
			return 5;
		} set{;} }
		public int agiAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 10;
			return 5;
		} set{;} }
		/// <summary>
		/// defAffinity is a flat 10 under every setting, half of SargeEarth's 20.
		/// </summary>
		public int defAffinity { get { return 10; } set{;} }
		public int juvenilePoints { get { return 15; } set{;} }
		public int adultPoints { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 120;
		} set{;} }
		public int maxAdultPoints { get { return 250; } set{;} }
		
		public string family { get { return "Beast"; } set{;} }
		public string type { get { return "Ferp"; } set{;} }
		public string description { get {
			// Same three-way text choice as in SargeEarth; MIRIZO falls through to the last
			// 'Critter' text.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO ) return "Due to the inherent flame and sniffing powers of this beast Creature, they are sent to aid firemen with their rescue missions.";
			else if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ) return "Thanks to their inherent flame powers, these Animonsters are sent to aid firemen with their rescue missions.";
			return "Due to the inherent flame and smelling powers of this beast Critter, they are sent to aid firemen with their rescue missions." ;
		} set{;} }
		
		public CritterSkill[] skills { get { 
			// Under TELNOTIX or MIRIZO, the basic and secondary skills are PHYSICAL with fifth
			// arguments 12, 7 and 4.5. Fire Clasp uses the same formula text as Earth Clasp, and
			// Poison Fleas is given ".2 * FURY" where SargeEarth gives "20 * FURY".
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 95, SKILL_DAMAGE_TYPE.PHYSICAL, 12f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Bite", "b_bite", "Lunge at the enemy and munch on them. Deals neutral damage.", 0, "ATK - EDEF", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 160, SKILL_DAMAGE_TYPE.PHYSICAL, 7f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Fire Clasp", "s_fire_combust", "Grapple the enemy with a flaming twister. Deals fire damage.", 0, "( ( ( ATK * 1.5 ) + ( DEF * .5 ) - EDEF) * ( 1 + ( .25 * FURY ) ) )", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{ SKILL_EFFECT.POISON }, new string[][]{}, "Poison Fleas", "sp_sparkle", "Spreads poisonous fleas to infect the enemy.", 90, ".2 * FURY", 1f)
			};
			// Other settings get MAGICAL damage types and empty formula strings, with a fifth
			// argument of 100 for the first two skills but 60 for Poison Fleas.
			return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.NEUTRAL, 95, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Bite", "b_bite", "Lunge at the enemy and munch on them. Deals neutral damage.", 0, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 160, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Fire Clasp", "s_fire_combust", "Grapple the enemy with a flaming twister. Deals fire damage.", 0, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 60f, new SKILL_EFFECT[]{ SKILL_EFFECT.POISON }, new string[][]{}, "Poison Fleas", "sp_sparkle", "Spreads poisonous fleas to infect the enemy.", 90, string.Empty, 1f)
			};
		} set{;} }
		public string[] skillTriggers { get { return new string[]{ "do_basic", "do_secondary", "do_support" }; } set{;} }
		public string[] otherAnimTriggers { get { return new string[]{ "do_idle", "do_hit", "is_slumping" }; } set{;} }
		/// <summary>
		/// The triggers and animation state names are the same as SargeEarth's, in the same order.
		/// </summary>
		public string[] animStates { get { return new string[]{ "sarge_idle", "sarge_hit", "sarge_slumping",  "sarge_basic", "sarge_secondary", "sarge_casting" }; } set{;} }
		public string critterSize { get { return "small"; } set{;} }
		/// <summary>
		/// Stores into this instance's field; every other setter in the class discards its value.
		/// </summary>
		public Vector2 batlleCritterPopupPosition { get { return _batlleCritterPopupPosition; } set{ _batlleCritterPopupPosition = value; } }
		#endregion
	}
}
