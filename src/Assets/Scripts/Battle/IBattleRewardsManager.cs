using UnityEngine;
namespace zalsario {
	public interface IBattleRewardsManagerNew
	{
		// PlayerPersistence and BattleManager has to register for this event.

		event OnLevelUpCritter onLevelup;

		IPlayer player { get; set; }
		
		bool isPlayerWon { get; set; }
		
		IBattleManager battleManager{ get; set; }
		IBattleAssetManager assetManager{ get; set;}
		IBattleConfig battleConfig{ get; set; }

		// NOTE: BEGIN These are for BattleResults Only
		float[] expGainPerCritter { get; set; }
		/// <summary>
		/// Nothing here ties the lengths of these three arrays together, so keep them in step.
		/// </summary>
		ICritter[] critterRoster { get; set; }
		float[] tempLastStartExp { get; set; }

		/// <summary>
		/// The critterViewData arrays are parallel by name only; nothing enforces equal lengths.
		/// </summary>
		string[] critterViewDataCritterType { get; set; }
		int[] critterViewDataLevel { get; set; }
		float[] critterViewDataStartExp { get; set; }
		float[] critterViewDataEndExp { get; set; }
		string[] critterViewDataName { get; set; }
		// NOTE: END These are for BattleResults Only



		void Init (bool isWon, IBattleManager battleManager, IBattleConfig battleConfig, IBattleAssetManager assetManager, IPlayer player);
	}

}
