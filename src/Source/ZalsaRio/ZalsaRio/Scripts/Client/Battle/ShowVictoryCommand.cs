/*
 * Ends the battle on a victory without instantiating a result prefab: it disables the battle UI,
 * then starts the end-of-battle tween.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class ShowVictoryCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView  { get; set; }
		
		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public DisableBattleUISignal disableUISignal { get; set; }

		[Inject]
		public BattleEndTweenSignal battleEndTweenSignal { get; set; }

		public ShowVictoryCommand()
		{
		}

		public override void Execute()
		{
			Debug.Log("DO NOT DISPLAY BATTLE VICTORY LABEL");

			disableUISignal.Dispatch();

			// The tween is started only after the UI has been disabled.
			battleEndTweenSignal.Dispatch();
		}
	}
}
