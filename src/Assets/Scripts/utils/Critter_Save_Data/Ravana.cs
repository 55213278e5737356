/*
 * Supplies the fixed stats, asset paths, text and skill table for one fire-element critter type
 * through the ICritterTypeLookup properties. Most numeric getters, the description and the skill
 * list check Networking.CorporateSettings on every read. TELNOTIX and MIRIZO get one set of values
 * and any other setting gets the other, so results follow the setting at the moment of the read,
 * not at construction. Setters are empty on every property except the popup position, so assigning
 * to any other property is silently ignored. Array-valued getters build a new array on each call.
 */
using UnityEngine;

namespace zalsario {
	/// <summary>
	/// Holds no state besides the popup position, so under the same corporate setting separate
	/// instances return equal values for every other property.
	/// </summary>
	public class RavanaFire : ICritterTypeLookup
	{
		#region ICritterTypeLookup implementation
		/// <summary>
		/// Per-instance backing store for batlleCritterPopupPosition; it starts at (-0.14, 2.8) and
		/// is the only value here that a caller can change.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2( -.14f, 2.8f );
		/// <summary>
		/// The empty set accessor here and on the following properties discards any assigned value,
		/// so reads return only the literal or the branch result.
		/// </summary>
		public int typeStarRating { get { return 5; } set{;} }
		public string defaultName { get { return "Ravana"; } set{;} }
		public ELEMENT element { get { return ELEMENT.FIRE; } set{;} }
		public string abGOFileName { get { return "Critters/ravana"; } set{;} }
		public string urlGameObject { get { return "Critters/ravana"; } set{;} }
		public string urlIcon { get { return "bav_ravana"; } set{;} }
		/// <summary>
		/// A fresh array is allocated on each read, so a caller that edits the returned array does
		/// not affect later reads.
		/// </summary>
		public string[] gfx { get { return new string[]{"FIRE_DAMAGE", "FIRE_COMBUST", "FLAME_THROWER", "FLAME_BALL", "FADE_IN", "FADE_OUT", "DIRT_GUST", "DISSIPATING_SMOKE"}; } set{;} }
		public string[] sfx { get { return new string[]{"hit", "fire_combustion_sfx", "rollingball_fxsound2", "s_fire_flamethrower"}; } set{;} }
		public string urlPortrait { get { return "BattlePortraits/bpt_ravana"; } set{;} }
		
		public int hpDefault { get { 
			// This is the same two-way test used by most stats below: TELNOTIX or MIRIZO returns
			// 1050, and every other setting returns 600.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 1050;
			return 600;
		} set{;} }
		public float powerDefault { get { return 1.0f; } set{;} }
		public int vitDefault { get { 
			// Under TELNOTIX or MIRIZO this starting value is 0 while vitAffinity is 40; under
			// other settings it is 70 with an affinity of 8.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 70;
		} set{;} }
		public int strDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 210;
			return 1;
		} set{;} }
		public int intDefault { get { return 120; } set{;} }
		public int agiDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 190;
			return 70;
		} set{;} }
		public int evasionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 5;
		} set{;} }
		public int criticalChanceDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 18;
			return 30;
		} set{;} }
		public int resistanceDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 22;
			return 15;
		} set{;} }
		public int armorDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 190;
			return 10;
		} set{;} }
		public int protectionDefault { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 210;
			return 20;
		} set{;} }
		
		public int vitAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 40;
			return 8;
		} set{;} }
		public int strAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 60;
			return 0;
		} set{;} }
		public int intAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 60;
			return 8;
		} set{;} }
		public int agiAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 40;
			return 8;
		} set{;} }
		public int defAffinity { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 40;
			return 16;
		} set{;} }
		public int juvenilePoints { get { return 15; } set{;} }
		/// <summary>
		/// adultPoints is 0 under TELNOTIX or MIRIZO and 120 otherwise, while maxAdultPoints stays
		/// 800 under every setting.
		/// </summary>
		public int adultPoints { get { 
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return 0;
			return 120;
		} set{;} }
		public int maxAdultPoints { get { return 800; } set{;} }
		
		public string family { get { return "Inorganic"; } set{;} }
		public string type { get { return "Ravana"; } set{;} }
		public string description { get { 
			// Three-way choice: LANTEVIA and LANTEVIA_DEMO get the 'Creature' wording, TELNOTIX
			// gets the 'Animonster' wording, and every other setting, MIRIZO included, falls
			// through to the 'Critter' text.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO ) return "This Creature can burn even the hardest metals with ease. Being highly irritable, enemies are wary in battling with them.";
			else if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ) return "This Animonster can burn even the hardest metals with ease. Being highly irritable, enemies are scared to battle with them.";
			return "This Critter can burn even the hardest metals with ease. Being highly irritable, enemies are wary in battling them.";
		} set{;} }
		
		/// <summary>
		/// Formula strings use the tokens ATK, EDEF and FURY. Read as arithmetic, the Conflagration
		/// text ( ( ATK * 2 ) - EDEF ) * ( 1 + ( .25 * FURY ) ) with ATK 100, EDEF 50 and FURY 2
		/// gives 150 × 1.5 = 225.
		/// </summary>
		public CritterSkill[] skills { get { 
			// Both branches list the same three skills in BASIC, SECONDARY, SUPPORT order, with
			// the same names, damage values and asset keys. TELNOTIX and MIRIZO pass a formula
			// string and fifth arguments of 14, 7 and 4.5, where other settings pass string.Empty
			// and 100 for each.
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO ) return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 135, SKILL_DAMAGE_TYPE.MAGICAL, 14f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Flamethrower", "b_fire_combust", "Conjure flames to incinerate the enemy. Deals fire damage.", 0, "ATK - EDEF", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 165, SKILL_DAMAGE_TYPE.MAGICAL, 7f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Conflagration", "s_fire_flamethrower", "This enormous flame will reduce the enemy to ashes. Deals fire damage.", 0, " ( ( ATK * 2 ) - EDEF ) * ( 1 + ( .25 * FURY ) ) ", 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 4.5f, new SKILL_EFFECT[]{ SKILL_EFFECT.STUN }, new string[][]{}, "Suffocation", "sp_flame_ball", "Engulf the enemies in flames that stun them.", 75, ".2 * FURY", 1f)
			};
			// This is the fallback for every setting other than TELNOTIX and MIRIZO; the
			// Suffocation entry keeps the STUN effect and the 75 argument in both branches.
			return new CritterSkill[]{
				new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.FIRE, 135, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Flamethrower", "b_fire_combust", "Conjure flames to incinerate the enemy. Deals fire damage.", 0, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.FIRE, 165, SKILL_DAMAGE_TYPE.MAGICAL, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.NONE }, new string[][]{}, "Conflagration", "s_fire_flamethrower", "This enormous flame will reduce the enemy to ashes. Deals fire damage.", 0, string.Empty, 1f ),
				new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.FIRE, 0, SKILL_DAMAGE_TYPE.NONE, 100f, new SKILL_EFFECT[]{ SKILL_EFFECT.STUN }, new string[][]{}, "Suffocation", "sp_flame_ball", "Engulf the enemies in flames that stun them.", 75, string.Empty, 1f)
			};
		} set{;} }
		/// <summary>
		/// The trigger names follow the same basic, secondary, support order as the entries of the
		/// skills array.
		/// </summary>
		public string[] skillTriggers { get { return new string[]{ "do_basic", "do_secondary", "do_support" }; } set{;} }
		public string[] otherAnimTriggers { get { return new string[]{ "do_idle", "do_hit", "is_slumping" }; } set{;} }
		/// <summary>
		/// Six state names: idle, hit and slumping come first in the same order as
		/// otherAnimTriggers, followed by the two attacks and casting.
		/// </summary>
		public string[] animStates { get { return new string[]{ "rav_idl_F", "rav_hit_F", "rav_slumping_F",  "rav_atk1_F", "rav_atk2_F", "rav_casting_F" }; } set{;} }
		public string critterSize { get { return "large"; } set{;} }
		/// <summary>
		/// Unlike the other properties, this setter stores the value in the instance field, so a
		/// change persists for later reads on the same object only.
		/// </summary>
		public Vector2 batlleCritterPopupPosition { get { return _batlleCritterPopupPosition; } set{ _batlleCritterPopupPosition = value; } }
		#endregion
	}
}
