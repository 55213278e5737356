/*
 * Shows the PVP result window for PVP battles by loading its prefab from Resources, parenting it
 * under the context view and hiding the critters; any other battle type dispatches a scene
 * transition to "pvp" instead.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
namespace zalsario
{
	public class ShowPVPBattleRewardsCommand : Command
	{
		public ShowPVPBattleRewardsCommand ()
		{}
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}
		
		[Inject]
		public IBattleManager battleManager {get;set;}
		[Inject]
		public IBattleAssetManager assetManager {get;set;}
		[Inject]
		public LoadMainContextSignal loadMainContextSignal{get;set;}
		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition {get;set;}
		[Inject]
		public IBattleConfig battleConfig {get;set;}

		public override void Execute(){
			Debug.Log("DISPLAYING BATTLE REWARDS");
			if(battleConfig.battleType == BATTLE_TYPE.PVP){
				// Nothing here checks for an existing result window, so each execution adds
				// another copy.
				GameObject temp = MonoBehaviour.Instantiate(Resources.Load("ui_pvp_battle_result_ngui")) as GameObject;
				temp.transform.parent = contextView.transform;
				battleManager.HideCrittersForRewardsWindow();
			} else {
				enterSceneTransition.Dispatch("pvp", false);
			}
		}
	}
}
