/*
 * Keeps the battle's loaded assets in a dictionary, alongside a shared table that maps short keys
 * to default asset paths. Other commands look assets up by path, as in
 * assets[defaultAssetUrls["victory"]], so the loaded dictionary is keyed by those path values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
	public class BattleAssetManager : IBattleAssetManager
	{
		public BattleAssetManager()
		{
			assets = new Dictionary<string, object>();
		}

		static BattleAssetManager()
		{
			// Runs once, before the class is first used, so Networking.CorporateSettings must
			// already be set for the rewards swap below to apply.
			defaultAssetUrls = new Dictionary<string, string>()
			{
				{"ngui", "ui_battle_ngui"},
				{"stage_default", "critter_view_temp"},
				{"minigame", "ui_battle_crit_chance_ngui"},
				{"countdown", "ui_battle_countdown_ngui"},
				{"damagehit", "Critters/damagehit"},
				{"victory", "ui_battle_victory_ngui"},
				{"rewards", "ui_battle_critter_rewards_ngui_latest"},
				{"die_particles", "gfx/new_critter_ko"},
				{"evade", "attack_miss_ngui"},
				{"hit_small", "gfx/hit_efx_small"},
				{"hit_big", "gfx/hit_efx_big"}
			};

            if ((Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) || (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO))
            {
                defaultAssetUrls["rewards"] = "ui_battle_critter_rewards_ngui_telnotix";
            }
		}

		public IDictionary<string, object> assets { get; set; }
		public static IDictionary<string, string> defaultAssetUrls { get; set; }

		public void CleanAll()
		{
			// Copies the entries out so the dictionary can be emptied before the copy is walked.
			List<object> assetsToClean = new List<object>();

			foreach (var asset in assets)
			{
				assetsToClean.Add(asset);
			}

			assets.Clear();

			for (int i = 0; i < assetsToClean.Count; i++)
			{
				if (assetsToClean[i] is GameObject)
				{
					GameObject.Destroy((GameObject) assetsToClean[i]);
				}
			}

			assetsToClean.Clear();
		}
	}
}
