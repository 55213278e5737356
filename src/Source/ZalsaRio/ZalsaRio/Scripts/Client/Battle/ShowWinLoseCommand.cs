/*
 * Shows the win/lose screen. It stores the injected result string, "victory" or "defeat" as sent
 * by CheckEndBattleCommand, in the battle manager's config, disables the battle UI, then
 * instantiates the result prefab under the context view.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class ShowWinLoseCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public DisableBattleUISignal disableUISignal { get; set; }

		[Inject]
		public BattleEndTweenSignal battleEndTweenSignal { get; set; }

		[Inject]
		public string battleStatus { get; set; }
		

		public override void Execute()
		{
			// Stored first, so the result is already set before the prefab is created.
			battleManager.battleConfig.battleStatus = battleStatus;

			disableUISignal.Dispatch();
			
			GameObject victory = (GameObject) GameObject.Instantiate((GameObject) assetManager.assets[BattleAssetManager.defaultAssetUrls["victory"]]);
			victory.transform.parent = contextView.transform;
		}
	}
}
