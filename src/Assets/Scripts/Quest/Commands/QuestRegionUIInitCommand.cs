/*
 * Hides the common UI, then instantiates the region prefab that LoadRegionCommand cached under the
 * current region's asset id. It parents the new object to the context view and sets its UIPanel
 * depth to 2. The region must already be loaded, because the cast and the instantiate need a
 * GameObject in the cache.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace zalsario
{
	public class QuestRegionUIInitCommand : Command
	{	
		[Inject(ContextKeys.CONTEXT_VIEW)]
	    public GameObject contextView { get; set; }

		[Inject]
		public HideCommonUISignal hideCommonUISignal { get; set; }
		
		[Inject]
		public IQuestManager questManager { get; set; }
		
		[Inject]
		public IQuestAssetManager assetManager { get; set; }
		
		public override void Execute() {
			hideCommonUISignal.Dispatch();
			
			GameObject regionAsset = (GameObject)assetManager.assets[QuestLookup.QuestRegionAssetIds[questManager.currentRegion].ToString()];
			GameObject go = (GameObject)GameObject.Instantiate(regionAsset);
			go.transform.parent = contextView.transform;
			go.GetComponent<UIPanel>().depth = 2;
		}
		
	}
}
