using UnityEngine;

namespace zalsario
{
	public class UmariHoly : ICritterTypeLookup
	{
		static bool IsTelnotixOrMirizo { get { return Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO; } }
		private Vector2 _batlleCritterPopupPosition = new Vector2(0.0f, 3.19f);
		public int typeStarRating { get { return 3; } set {} }
		public string defaultName { get { return "Bendy"; } set {} }
		public ELEMENT element { get { return ELEMENT.HOLY; } set {} }
		public string abGOFileName { get { return "Critters/umari_f"; } set {} }
		public string urlGameObject { get { return "Critters/umari_h"; } set {} }
		public string urlIcon { get { return "bav_bendy"; } set {} }
		public string[] gfx { get { return new string[] { "HOLY_BLAST", "BURST_AURA", "HOLY_BLESSING", "GLINT", "DASH_SMOKE" }; } set {} }
		public string[] sfx { get { return new string[] { "hit", "edt_holyblast", "sp_burstaura_sfx" }; } set {} }
		public string urlPortrait { get { return "BattlePortraits/bpt_bendy"; } set {} }
		public int hpDefault { get { return IsTelnotixOrMirizo ? 900 : 650; } set {} }
		public float powerDefault { get { return 1; } set {} }
		public int vitDefault { get { return IsTelnotixOrMirizo ? 0 : 85; } set {} }
		public int strDefault { get { return IsTelnotixOrMirizo ? 110 : 70; } set {} }
		public int intDefault { get { return IsTelnotixOrMirizo ? 40 : 20; } set {} }
		public int agiDefault { get { return IsTelnotixOrMirizo ? 140 : 55; } set {} }
		public int vitAffinity { get { return IsTelnotixOrMirizo ? 645 : 7; } set {} }
		public int strAffinity { get { return IsTelnotixOrMirizo ? 35 : 6; } set {} }
		public int intAffinity { get { return IsTelnotixOrMirizo ? 45 : 2; } set {} }
		public int agiAffinity { get { return IsTelnotixOrMirizo ? 20 : 7; } set {} }
		public int defAffinity { get { return 20; } set {} }
		public int evasionDefault { get { return IsTelnotixOrMirizo ? 0 : 10; } set {} }
		public int criticalChanceDefault { get { return IsTelnotixOrMirizo ? 7 : 12; } set {} }
		public int resistanceDefault { get { return IsTelnotixOrMirizo ? 25 : 28; } set {} }
		public int armorDefault { get { return IsTelnotixOrMirizo ? 150 : 20; } set {} }
		public int protectionDefault { get { return IsTelnotixOrMirizo ? 210 : 8; } set {} }
		public int juvenilePoints { get { return 15; } set {} }
		public int adultPoints { get { return IsTelnotixOrMirizo ? 0 : 120; } set {} }
		public int maxAdultPoints { get { return 450; } set {} }
		public string family { get { return "Divine"; } set {} }
		public string type { get { return "Bendy"; } set {} }
		public string description {
			get {
				string kind = Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ? "Animonster" : Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO ? "Creature" : "Critter";
				return "This bendy divine " + kind + " glows with a gentle holy light. It hugs its friends tight and shields them from harm.";
			}
			set {}
		}
		public CritterSkill[] skills {
			get {
				return new CritterSkill[] {
					new CritterSkill(SKILL_ATTACK_TYPE.BASIC, ELEMENT.HOLY, 100, SKILL_DAMAGE_TYPE.PHYSICAL, IsTelnotixOrMirizo ? 12f : 100f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Headbutt", "b_strike", "Turn into a massive fist and punch the enemy. Deals holy damage.", 0, IsTelnotixOrMirizo ? "ATK - EDEF" : string.Empty),
					new CritterSkill(SKILL_ATTACK_TYPE.SECONDARY, ELEMENT.HOLY, 150, SKILL_DAMAGE_TYPE.MAGICAL, IsTelnotixOrMirizo ? 7f : 100f, new SKILL_EFFECT[] { SKILL_EFFECT.NONE }, new string[0][], "Purge", "s_holy_blast", "Purge the enemy with a beam of light. Deals holy damage.", 0, IsTelnotixOrMirizo ? " ( ATK * 2 - EDEF ) * ( 1 + ( .2 * FURY ) ) " : string.Empty),
					new CritterSkill(SKILL_ATTACK_TYPE.SUPPORT, ELEMENT.HOLY, 0, SKILL_DAMAGE_TYPE.NONE, IsTelnotixOrMirizo ? 4.5f : 100f, new SKILL_EFFECT[] { SKILL_EFFECT.BLESSING }, new string[0][], "Blessing", "sp_blessing", "The heavens bless it and grant it regeneration.", 100, IsTelnotixOrMirizo ? "20 * FURY" : string.Empty) };
			}
			set {}
		}
		public string[] skillTriggers { get { return new string[] { "do_basic", "do_secondary", "do_support" }; } set {} }
		public string[] otherAnimTriggers { get { return new string[] { "do_idle", "do_hit", "is_slumping" }; } set {} }
		public string[] animStates { get { return new string[] { "idle", "hit", "slumpng", "atk1", "atk2", "sup" }; } set {} }
		public string critterSize { get { return "medium"; } set {} }
		public Vector2 batlleCritterPopupPosition { get { return _batlleCritterPopupPosition; } set { _batlleCritterPopupPosition = value; } }
	}
}
