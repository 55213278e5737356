/*
 * Builds the stable UI in stages, spread over frames by a coroutine. It first reports that loading
 * has started, then attaches the common hub UI, then requests the assistant UI, then attaches the
 * storage UI. Existing tagged objects are reused instead of being instantiated again. It reports
 * that loading is complete only after the last stage.
 */
using UnityEngine;

using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using System.Collections.Generic;

namespace zalsario
{
	public class StableUIStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get; set;}

		[Inject]
		public LoadAssistantUISignal loadAssistantUI {get;set;}
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		[Inject]
		public IAssetBundleManager assetBundleManager {get;set;}
		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext {get;set;}
		
		public override void Execute ()
		{
			routineRunner.StartCoroutine(ExecuteInOrder() );
		}

		private IEnumerator ExecuteInOrder ()
		{
			// The false dispatch marks the start of loading. The matching true dispatch comes at
			// the end of the coroutine.
			finishedLoadingUIContext.Dispatch(false);
			GameObject GO = null;

			// A common UI tagged "commonui" that already exists is reused and reparented instead
			// of being duplicated.
			GO = GameObject.FindGameObjectWithTag("commonui");
			
			if(GO == null){
				GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_common_ngui")) as GameObject;
			}
			GO.transform.parent = contextView.transform;
			// The prefab or the found object must carry a CommonHubView, or this call fails.
			GO.GetComponent<CommonHubView>().RemoveCoverForIntro();
			
			yield return null;

			loadAssistantUI.Dispatch(contextView.transform);
			// The one-frame yields separate the stages, so each new object gets a frame before the
			// next stage starts.
			yield return null;
			GO = GameObject.FindGameObjectWithTag("ngui");
			
			
			if(GO == null){
				GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_storage_ngui")) as GameObject;
			}
			GO.transform.parent = contextView.transform;
			
			yield return null;
			finishedLoadingUIContext.Dispatch(true);
			Debug.Log("Stable UI LOADED");
		}

	}
}
