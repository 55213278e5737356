/*
 * Supplies the static definition of a three-star wind critter through ICritterTypeLookup: asset
 * paths, effect and sound keys, base stats, growth values, skills and animation names. Most values
 * here are constants. Only evasionDefault and adultPoints read Networking.CorporateSettings, and
 * they do so each time they are called. All setters except the popup position's are empty, so
 * writes are dropped, and each array property builds a new array on every read.
 */
namespace zalsario
{
	public class TomatoWind2 : ICritterTypeLookup
	{
		public int typeStarRating
		{
			get { return 3; }
			set { }
		}

		public string defaultName
		{
			get { return "Sheebur"; }
			set { }
		}

		public ELEMENT element
		{
			get { return ELEMENT.WIND; }
			set { }
		}

		public string abGOFileName
		{
			get { return "Critters/tomato_earth"; }
			set { }
		}

		public string urlGameObject
		{
			get { return "Critters/tomato_wind2"; }
			set { }
		}

		public string urlIcon
		{
			get { return "bav_sheebur"; }
			set { }
		}

		/// <summary>
		/// Three effect keys; the trailing comments give the meaning of the last two, and since a
		/// new array is built per read, callers may modify the result freely.
		/// </summary>
		public string[] gfx
		{
			get { return new string[] { "WIND_BULLETS", "BURST_AURA", "DUST_SMOKE"
			}; }
			//"BURST_AURA" here corresponds to Support skill of any element; and
			//"DUST_SMOKE" herer corresponds to SUPPORT_ABILITY which is opposite of SUPPORT_SKILL
			set { }
		}

		public string[] sfx
		{
			get
			{
				return new string[]
				{
					"hit", "sp_burstaura_sfx", "waterfireearthwind_bulletsfx"
				};
			}
			set { }
		}

		public string urlPortrait
		{
			get { return "BattlePortraits/bpt_sheebur"; }
			set { }
		}

		public int hpDefault
		{
			get { return 515; }
			set { }
		}

		public float powerDefault
		{
			get { return 1; }
			set { }
		}

		public int vitDefault
		{
			get { return 45; }
			set { }
		}

		public int strDefault
		{
			get { return 50; }
			set { }
		}

		public int intDefault
		{
			get { return 1; }
			set { }
		}

		public int agiDefault
		{
			get { return 85; }
			set { }
		}

		/// <summary>
		/// Tests a single setting, unlike the two-setting check in adultPoints: that setting gets
		/// 0, and every other one, including the second setting adultPoints checks, gets 20.
		/// </summary>
		public int evasionDefault
		{
			get
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					return 0;
				return 20;
			}
			set { }
		}

		public int criticalChanceDefault
		{
			get
			{
				return 10;

			}
			set { }
		}

		public int resistanceDefault
		{
			get { return 15; }
			set { }
		}

		public int armorDefault
		{
			get { return 5; }
			set { }
		}

		public int protectionDefault
		{
			get { return 0; }
			set { }
		}


		public int vitAffinity
		{
			get { return 6; }
			set { }
		}

		public int strAffinity
		{
			get { return 6; }
			set { }
		}

		public int intAffinity
		{
			get { return 0; }
			set { }
		}

		public int agiAffinity
		{
			get { return 6; }
			set { }
		}

		public int defAffinity
		{
			get { return 16; }
			set { }
		}

		public int juvenilePoints
		{
			get { return 15; }
			set { }
		}

		/// <summary>
		/// Returns 8 under either tested setting and 120 for any other; maxAdultPoints below is a
		/// fixed 8 regardless of the setting.
		/// </summary>
		public int adultPoints
		{
			get
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					return 8;
				else
					return 120;
			}
			set { }
		}

		public int maxAdultPoints
		{
			get { return 8; }
			set { }
		}

		public string family
		{
			get { return "Plant"; }
			set { }
		}

		public string type
		{
			get { return "Sheebur"; }
			set { }
		}

		public string description
		{
			get
			{
				return "There's a plant for every person, or so they say. This plant would rather be out and about than to be trained elsewhere.";
			}
			set { }
		}

		//The order of skills in this array should match the sequence of skills in your Mecanim bool triggers
		public CritterSkill[] skills
		{
			get
			{
				return new CritterSkill[]
				{
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.WIND, 115, SKILL_DAMAGE_TYPE.PHYSICAL,
						100, new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[0][], "Pound", "b_strike",
						"Drop on the enemy to inflict pain. Deals wind damage."),
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.WIND, 165, SKILL_DAMAGE_TYPE.PHYSICAL,
						100, new SKILL_EFFECT[] {SKILL_EFFECT.NONE}, new string[0][], "Wind Pellets",
						"s_wind_bullets", "Spit wind darts towards the enemy. Deals wind damage."),
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.WIND, 0, SKILL_DAMAGE_TYPE.NONE,
						100, new SKILL_EFFECT[] {SKILL_EFFECT.ALERT}, new string[0][], "Acceleration",
						"sp_burst_aura", "Heighten senses to increase the rate of evasion.", 100)
				};
			}
			set { }
		}

		public string[] skillTriggers
		{
			get { return new string[] { "do_basic", "do_secondary", "do_support" }; } //These must match the hash properties constructed in CritterTypeLookup
			set { }
		}

		public string[] otherAnimTriggers
		{
			get { return new string[] { "do_idle", "do_hit", "is_slumping" }; }
			set { }
		}

		public string[] animStates
		{
			get { return new string[] { "idle animation", "hit", "slump", "atk1", "atk2", "sup" }; }
			set { }
		}


		/// <summary>
		/// Sole backing field; popup position is therefore the only property a caller can change,
		/// starting at (0.25, 2.02) per instance.
		/// </summary>
		UnityEngine.Vector2 _batlleCritterPopupPosition = new UnityEngine.Vector2(0.25f, 2.02f);

		public string critterSize
		{
			get { return "small"; }
			set { }
		}

		public UnityEngine.Vector2 batlleCritterPopupPosition
		{
			get { return _batlleCritterPopupPosition; }
			set { _batlleCritterPopupPosition = value; }
		}
	}
}
