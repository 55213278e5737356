/*
 * Enables the battle UI first, then shows the countdown by instantiating the stored countdown
 * asset under the context view.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class BeginBattleCountdownCommand : strange.extensions.command.impl.Command
	{
		public BeginBattleCountdownCommand()
		{
			
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public IBattleManager battleManager 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public IBattleAssetManager assetManager 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public EnableBattleUISignal enableUISignal 
		{ 
			get; 
			set; 
		}
		
		public override void Execute()
		{
			enableUISignal.Dispatch();
			
			// The cast throws unless the stored countdown asset is a GameObject; nothing here
			// keeps a reference to the new instance.
			GameObject countdownPrefab = GameObject.Instantiate((GameObject) assetManager.assets[BattleAssetManager.defaultAssetUrls["countdown"]]) as GameObject;
			countdownPrefab.transform.parent = contextView.transform;
		}		
	}
}
