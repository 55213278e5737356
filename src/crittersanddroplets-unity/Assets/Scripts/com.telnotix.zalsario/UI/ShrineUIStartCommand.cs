/*
 * Builds the shrine scene's UI in a fixed order over several frames. It first signals that loading
 * has begun. Then, for the assistant, the shrine UI and the critter-naming UI in turn, it reuses
 * an object found by tag or instantiates its prefab from Resources, parents it under the context
 * view, and waits one frame. Loading is signalled complete only after all three are in place.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine.UI;

namespace zalsario
{
	public class ShrineUIStartCommand : Command
	{
		public ShrineUIStartCommand ()
		{
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set; }
		
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		
		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }
		
		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }

		public override void Execute ()
		{
			// The frame-by-frame steps need a coroutine host, which the routine runner supplies.
			routineRunner.StartCoroutine(ExecuteInOrder());
		}
		
		protected IEnumerator ExecuteInOrder ()
		{
			finishedLoadingUIContext.Dispatch(false);
			
			//load phantom assistant
			GameObject GO = GameObject.FindGameObjectWithTag("assistant");
			if(GO == null)
				GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_assistant_ngui")) as GameObject;
			GO.transform.parent = contextView.transform;
			
			yield return null;
			
			//load shop ui
			GO = GameObject.FindGameObjectWithTag("ngui");
			if(GO == null)
				GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_shrine_ngui")) as GameObject;	
			GO.transform.parent = contextView.transform;
			
			yield return null;
				
			//load name that critter
			GO = GameObject.FindGameObjectWithTag("namethatcrittertag");
			if(GO == null)
				GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_shrine_name_critt")) as GameObject;	
			if (contextView != null) {
				GO.transform.parent = contextView.transform;
			}
			
			yield return null;
			
			//done loading ui context
			finishedLoadingUIContext.Dispatch(true);
		}
	}
}
