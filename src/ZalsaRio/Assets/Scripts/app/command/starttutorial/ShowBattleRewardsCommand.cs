/*
 * Opens the end-of-battle rewards window once per battle. Quest battles clone the rewards prefab
 * held by the battle asset manager, and PVP battles load the PVP result prefab from Resources. The
 * clone is parented under the injected context view and the critters are hidden. After either
 * branch the background and HUD cameras are destroyed if they exist.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
namespace zalsario
{
	public class ShowBattleRewardsCommand : Command
	{
		public ShowBattleRewardsCommand ()
		{}
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}
		[Inject]
		public IBattleConfig battleConfig {get;set;}
		[Inject]
		public IBattleManager battleManager {get;set;}
		[Inject]
		public IBattleAssetManager assetManager {get;set;}

		public override void Execute(){
			if(battleConfig.battleType == BATTLE_TYPE.QUEST){
				// Unity names instantiated copies with a "(Clone)" suffix, so a match means the
				// window is already open; returning here also leaves both cameras in place.
				GameObject rewards = GameObject.Find(BattleAssetManager.defaultAssetUrls["rewards"]+"(Clone)");
				if(rewards != null){
					Debug.LogWarning("showbattle rewards command called multiple times already, cancelling command");
					return;
				}
				GameObject temp = MonoBehaviour.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["rewards"]]) as GameObject;
				temp.transform.parent = contextView.transform;
				battleManager.HideCrittersForRewardsWindow();
			} else if(battleConfig.battleType == BATTLE_TYPE.PVP){
				GameObject rewards = GameObject.Find("ui_pvp_battle_result_ngui(Clone)");
				if(rewards != null){
					Debug.LogWarning("showbattle rewards command called multiple times already, cancelling command");
					return;
				}
				GameObject temp = MonoBehaviour.Instantiate(Resources.Load("ui_pvp_battle_result_ngui")) as GameObject;
				temp.transform.parent = contextView.transform;

				battleManager.HideCrittersForRewardsWindow();
			}

			// Reached for every battle type, so a type that is neither quest nor PVP only loses
			// these two cameras.
			GameObject bg = GameObject.Find("Camera_BG");
			if(bg){
				MonoBehaviour.DestroyObject(bg);
			}
			GameObject hud = GameObject.Find("Camera_HUD");
			if(hud){
				MonoBehaviour.DestroyObject(hud);
			}
		}
	}
}
