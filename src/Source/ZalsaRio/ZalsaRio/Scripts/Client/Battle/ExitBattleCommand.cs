/*
 * Leaves the battle: it empties the battle asset manager, then loads the requested main context.
 * It uses the asset-bundle loader when asset bundles are in use and the plain loader otherwise.
 */
using UnityEngine;

using strange.extensions.command.impl;

using zalsario;

namespace zalsario
{
	public class ExitBattleCommand : Command
	{
		/// <summary>
		/// Payload of the exit signal, such as "ui_hub" from CheckEndBattleCommand.
		/// </summary>
		[Inject]
		public string mainContextToLoad { get; set; }

		[Inject]
		public UnloadMainContextSignal unloadMainContextSignal { get; set; }

		[Inject]
		public LoadMainContextSignal loadMainContextSignal { get; set; }

		[Inject]
		public LoadMainABContextSignal loadMainABContextSignal { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public IQuestManager questManager { get; set; }

		public override void Execute()
		{
			Debug.Log("EXITING BATTLE");
			
			Debug.Log ("questManager.currentRegion " + questManager.currentRegion);

			assetManager.CleanAll();

			if (AssetBundleManager.useAssetBundles)
			{
				loadMainABContextSignal.Dispatch(mainContextToLoad);
			}
			else
			{
				loadMainContextSignal.Dispatch(mainContextToLoad);
			}
		}
	}
}
