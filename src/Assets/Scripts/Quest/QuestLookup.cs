using System.Globalization;

namespace zalsario
{
	// the quest's stage data, indexed [region][stage] (the last stage of a region is its boss)
	public static class QuestLookup
	{
		public const int STAGE_PROG_UNFINISHED = 0, STAGE_PROG_CURRENT = 1, STAGE_PROG_FINISHED = 2, STAGE_PROG_CURRENT_BOSS = 3;
		const int STAGES = 5;

		// in RegionLookup's order
		public static readonly string[] QuestRegionNames = { "Enigmatic Spring", "Tavon Ruins", "Mushroom Forest", "Mount Mordun", "Lake Rivienne", "Cape Fjord", "El Nido Mountains", "Empyrean Halls" };
		public static readonly QUEST_ASSET_ID[] QuestRegionAssetIds = { QUEST_ASSET_ID.UI_REGION_1, QUEST_ASSET_ID.UI_REGION_2, QUEST_ASSET_ID.UI_REGION_3, QUEST_ASSET_ID.UI_REGION_4, QUEST_ASSET_ID.UI_REGION_5, QUEST_ASSET_ID.UI_REGION_6, QUEST_ASSET_ID.UI_REGION_7, QUEST_ASSET_ID.UI_REGION_8 };
		public static readonly string[] QuestRegionMaps = { "Quest/Regions/ui_qs_enigmaticspring_ngui", "Quest/Regions/ui_qs_tavonruins_ngui", "Quest/Regions/ui_qs_mushroomforest_ngui", "Quest/Regions/ui_qs_mountmordun_ngui", "Quest/Regions/ui_qs_lakerivienne_ngui", "Quest/Regions/ui_qs_capefjord_ngui", "Quest/Regions/ui_qs_elnidomountains_ngui", "Quest/Regions/ui_qs_empyrianhalls_ngui" };

		// critter types met in each region (TomatoWind2 "Sheebur" is left out: the Telnotix lookup removes it)
		static readonly string[][] RegionCritters = {
			new[] { "Derp", "Volbur", "Coraline", "Suimaru" },
			new[] { "Herp", "Gwendoline", "Clobur", "Tabimaru" },
			new[] { "Feebur", "Kazemaru", "Cuiraz", "Sabre" },
			new[] { "Ferp", "Honmaru", "Frauline", "Slendy" },
			new[] { "Chenyl", "Dipper", "Remus", "Suiseki" },
			new[] { "Ghast", "Boomer", "Aveline", "Talas" },
			new[] { "Asimoff", "Nirvam", "Ryker", "Ravana" },
			new[] { "Chubi", "Voltair", "Arix", "Bendy" } };
		// Telnotix/Mirizo bosses: critters only their lookup registers
		static readonly string[] TelnotixBosses = { "Jiroh", "Nunoo", "Nunoo", "Igknite", "Jiroh", "Feera", "Igknite", "Pioux" };
		static readonly int[] RegionTokens = { 106, 101, 102, 103, 100, 105, 104, 107 };

		public static readonly string[][] QuestStageNames = new string[8][];
		public static readonly int[][] StageAPCost = new int[8][], StageCoinReward = new int[8][], StageExpReward = new int[8][], NonRegionTokenReward = new int[8][];
		public static readonly FOOD_TYPE[][][] StageItemReward = new FOOD_TYPE[8][][], StageDroppableItemReward = new FOOD_TYPE[8][][];
		public static readonly int[][][] StageItemRewardMaxQty = new int[8][][], StageDroppableItemRewardMaxQty = new int[8][][];
		public static readonly string[][][] StageSpecificCritterReward = new string[8][][];
		// [region][stage][variant][enemy] = { type, level, hp, vit, str, intel, agi, power }
		public static readonly string[][][][][] QuestEnemies = new string[8][][][][], QuestEnemiesTelnotix = new string[8][][][][];

		static QuestLookup()
		{
			for (int r = 0; r < 8; r++) {
				QuestStageNames[r] = new string[STAGES]; StageAPCost[r] = new int[STAGES]; StageCoinReward[r] = new int[STAGES];
				StageExpReward[r] = new int[STAGES]; NonRegionTokenReward[r] = new int[STAGES];
				StageItemReward[r] = new FOOD_TYPE[STAGES][]; StageDroppableItemReward[r] = new FOOD_TYPE[STAGES][];
				StageItemRewardMaxQty[r] = new int[STAGES][]; StageDroppableItemRewardMaxQty[r] = new int[STAGES][];
				StageSpecificCritterReward[r] = new string[STAGES][];
				QuestEnemies[r] = new string[STAGES][][][]; QuestEnemiesTelnotix[r] = new string[STAGES][][][];
				for (int s = 0; s < STAGES; s++) {
					bool boss = s == STAGES - 1;
					int m = boss ? 2 : 1;
					QuestStageNames[r][s] = boss ? "Boss" : "Stage " + (s + 1);
					StageAPCost[r][s] = (3 + r / 2) * m;
					StageCoinReward[r][s] = (50 + 25 * r + 10 * s) * m;
					StageExpReward[r][s] = (20 + 10 * r + 5 * s) * m;
					NonRegionTokenReward[r][s] = boss ? RegionTokens[r] : -1;
					FOOD_TYPE food = (FOOD_TYPE)((r + s) % 7);
					StageItemReward[r][s] = boss ? new[] { food, FOOD_TYPE.MEDICINE } : new[] { food };
					StageItemRewardMaxQty[r][s] = boss ? new[] { 2 + r / 3, 1 } : new[] { 1 + r / 3 };
					StageDroppableItemReward[r][s] = new[] { boss ? FOOD_TYPE.ELIXIR : (FOOD_TYPE)(r % 7) };
					StageDroppableItemRewardMaxQty[r][s] = new[] { boss ? 1 : 2 };
					StageSpecificCritterReward[r][s] = new string[0];
					QuestEnemies[r][s] = Lineups(r, s, RegionCritters[r][0]);
					QuestEnemiesTelnotix[r][s] = Lineups(r, s, boss ? TelnotixBosses[r] : RegionCritters[r][0]);
				}
			}
		}

		// two lineups a stage: 1 enemy on the first stages, 2 on the next, 3 led by the boss on the last
		static string[][][] Lineups(int r, int s, string lead)
		{
			string[] pool = RegionCritters[r];
			int n = s < 2 ? 1 : s < STAGES - 1 ? 2 : 3;
			string[][][] variants = new string[2][][];
			for (int v = 0; v < 2; v++) {
				variants[v] = new string[n][];
				for (int i = 0; i < n; i++)
					variants[v][i] = Enemy(i == 0 && s == STAGES - 1 ? lead : pool[(s + v + i) % pool.Length], r, s, i == 0 && s == STAGES - 1);
			}
			return variants;
		}

		static string[] Enemy(string type, int r, int s, bool boss)
		{
			int k = 2 * r + s, b = boss ? 2 : 0;
			return new[] { type, (1 + k / 2 + b).ToString(), ((600 + 60 * k) * (boss ? 3 : 2) / 2).ToString(), (40 + 8 * k).ToString(),
				(40 + 8 * k).ToString(), (30 + 6 * k).ToString(), (30 + 6 * k).ToString(), (20 + 10 * k).ToString() };
		}

		public static ICritter CreateFixedEnemyCritterAtStage(string type, string level, string hp, string vit, string str, string intel, string agi, string power)
		{
			Critter c = new Critter();
			c.GenerateEnemyCritter(type, int.Parse(hp), int.Parse(vit), int.Parse(str), int.Parse(intel), int.Parse(agi), float.Parse(power, CultureInfo.InvariantCulture));
			c.stats.baseHP = int.Parse(hp);
			c.SetLevel(int.Parse(level));
			return c;
		}
	}
}
