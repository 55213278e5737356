/*
 * Shows the battle result prefab for a loss: it disables the battle UI, then instantiates the
 * asset stored under the "victory" default path and parents it to the context view.
 */
using strange.extensions.command.impl;

using strange.extensions.context.api;

using UnityEngine;

namespace zalsario
{
	public class ShowLossCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public DisableBattleUISignal disableUISignal { get; set; }

		public ShowLossCommand()
		{
		}

		public override void Execute()
		{
			GameObject victory;

			Debug.Log("DISPLAYING BATTLE LOSS");

			disableUISignal.Dispatch();

			// The asset must already be loaded under that path, or the dictionary lookup throws.
			victory = (GameObject) GameObject.Instantiate((GameObject) assetManager.assets[BattleAssetManager.defaultAssetUrls["victory"]]);
			victory.transform.parent = contextView.transform;
		}
	}
}
