/*
 * Builds the battle UI in four steps, one per frame, inside a coroutine on the injected routine
 * runner. It loads the assistant UI under the context view. It then instantiates the preloaded UI
 * prefab there with its buttons disabled and attaches the stage background. Finally it dispatches
 * the signal that selects the critter lineup.
 */
using strange.extensions.context.api;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.context.impl;
using UnityEngine;

namespace zalsario
{
	public class BattleUIInitCommand : strange.extensions.command.impl.Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{get;set;}
		
		[Inject]
		public IBattleConfig battleConfig{get;set;}
		
		[Inject]
		public IBattleAssetManager assetManager{get;set;}

		[Inject]
		public SelectBattleCritterLineupSignal selectBattleCritterLineupSignal{get;set;}
		
		[Inject]
		public LoadAssistantUISignal loadAssistantUI{get;set;}

		[Inject]
		public IRoutineRunner routineRunner{get;set;}

		public override void Execute()
		{
			routineRunner.StartCoroutine(ExecuteInOrder());
		}

		public IEnumerator ExecuteInOrder()
		{
			loadAssistantUI.Dispatch(contextView.transform);
			yield return null;
			// The prefab is fetched from the preloaded asset map, using the key that
			// defaultAssetUrls holds for "ngui".
			GameObject GO = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["ngui"]]);
			GO.transform.parent = contextView.transform;
			GO.GetComponent<BattleUIView>().DisableButtons();
			yield return null;
			AttachBattleBG(GO, battleConfig.stageBackground, assetManager);
			yield return null;
			selectBattleCritterLineupSignal.Dispatch();
			yield return null;
		}

		/// <summary>
		/// Static, so it can be called without a command instance. It clears any existing stage,
		/// then parents a new copy of the named asset under the first child of the view's
		/// background camera.
		/// </summary>
		public static void AttachBattleBG(GameObject bgui, string battleStageName, IBattleAssetManager instAssetManager)
		{
			CheckAndRemoveOldBattleStage(bgui, battleStageName, instAssetManager);

			GameObject battleStageGO = (GameObject)GameObject.Instantiate((GameObject)instAssetManager.assets[battleStageName]);
			battleStageGO.name = battleStageName;
			battleStageGO.transform.parent = bgui.GetComponent<BattleUIView>().bgCamera.transform.GetChild(0);
			// parent.parent is the bgCamera object itself, because the stage was placed under its
			// first child.
			battleStageGO.transform.parent.parent.GetComponent<Camera>().enabled = false;
		}
		
		private static void CheckAndRemoveOldBattleStage(GameObject bgui, string battleStageName, IBattleAssetManager instAssetManager)
		{
			Transform t = bgui.GetComponent<BattleUIView>().bgCamera.transform.GetChild(0);
			// Only the holder's first child is checked and destroyed. Destroy takes effect at the
			// end of the frame, so the old stage still exists while the new one is instantiated.
			GameObject oldBattleStage = t.childCount > 0 ?  t.GetChild(0).gameObject : null;
			if (oldBattleStage != null)
			{
				GameObject.Destroy(oldBattleStage);
			}
		}
	}
}
