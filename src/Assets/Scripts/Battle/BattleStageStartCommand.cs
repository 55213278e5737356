/*
 * Prepares the battle stage and its critters: the first run builds a stage from the default stage
 * asset, and later runs reuse the existing stage, clearing its critters before placing them again.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class BattleStageStartCommand : strange.extensions.command.impl.Command
	{
		public BattleStageStartCommand()
		{
			
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public IBattleConfig battleConfig 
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
		public IBattleManager battleManager 
		{ 
			get; 
			set; 
		}
		
		public override void Execute()
		{ 			
			GameObject currStage = battleManager.stage;
			
			if (currStage == null)
			{
				// The cast throws unless the stored default stage asset is a GameObject.
				currStage = GameObject.Instantiate((GameObject) assetManager.assets[BattleAssetManager.defaultAssetUrls["stage_default"]]) as GameObject;
				currStage.transform.parent = contextView.transform;
				
				battleManager.PlaceCrittersOnStage(currStage);
			}
			else
			{
				battleManager.RemoveCrittersOnStage();
				battleManager.PlaceCrittersOnStage(battleManager.stage);
			}
		}
	}
}
