/*
 * Holds game settings and session state: music and effects toggles and volumes, the active and
 * previous context, network loading, tutorial and lore completion flags, three integer
 * remaining-time counters, a main menu started flag and the shop to open.
 */
using UnityEngine;
namespace zalsario {
	public interface IGameSettingsModel
	{
		bool musicOn { get; set; }
		bool effectsOn { get; set; }
		bool isNetworkLoaded { get; set; }
		
		string activeContext { get; set; }
		string previousContext { get; set; }
		bool isTutorialFinished { get; set; }
		bool isLoreFinished { get; set; }
		
		int remainingTime { get; set; }
		int remainingPPTime { get; set; }
		int remainingMaxAPTime { get; set; }
		
		float bgmVolume { get; set; }
		float sfxVolume { get; set; }
		
		bool isFeedingTutorialFinished { get; set; }
		bool isRestingTutorialFinished { get; set; }
		bool isPVPTutorialFinished { get; set; }
		
		bool isMainMenuStarted { get; set; }
		SHOP_ITEMS openShop { get; set; }
	}
}
