/*
 * Builds the UI context's scene objects one step per frame in a coroutine on the routine runner.
 * It dispatches FinishedLoadingUIContext with false before starting and with true at the end. When
 * a MainCamera-tagged object already exists, it removes the camera under the context view. It
 * reuses or instantiates the common UI and hub UI prefabs, parents them under the context view,
 * and loads the assistant UI. The ui_hub sub-context is loaded only when no previous context is
 * recorded.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class UIStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject]
		public LoadSubContextSignal loadSubContextSignal { get; set; }

		[Inject]
		public LoadAssistantUISignal loadAssistantUI { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set; }

		[Inject]
		public EnableCommonUIBottomSignal enableCommonUIBottomSignal { get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransitionSignal { get; set; }

		public UIStartCommand ()
		{
		}

		public override void Execute ()
		{
			finishedLoadingUIContext.Dispatch (false);
			routineRunner.StartCoroutine ( ExecuteInOrder () );
		}

		IEnumerator ExecuteInOrder ()
		{

			GameObject mainCam = GameObject.FindGameObjectWithTag ("MainCamera");
			if (mainCam)
			{
				// Another object tagged MainCamera exists, so the camera under this context view
				// is destroyed; Unity completes the destroy at the end of the frame, before the
				// following yield resumes.
				Camera cam = contextView.GetComponentInChildren<Camera> ();
				Object.Destroy(cam.gameObject);
			}
			yield return null;

			GameObject GO = null;
			GO = GameObject.FindGameObjectWithTag ("commonui");
			if (GO == null)
			{
				// The common UI is created from Resources only when no commonui-tagged object
				// exists; otherwise the existing one is moved under this context.
				GO = (GameObject)GameObject.Instantiate (Resources.Load<GameObject>("ui_common_ngui"));
			}
			GO.transform.parent = contextView.transform;
			yield return null;

			loadAssistantUI.Dispatch(contextView.transform);
			yield return null;

			GO = GameObject.FindGameObjectWithTag("ngui");
			// An existing ngui-tagged object is reused only if it is named ui_hub_ngui; otherwise
			// a new hub instance is created.
			if(!GO || !GO.name.Equals("ui_hub_ngui"))
			{
				GO = (GameObject)GameObject.Instantiate(Resources.Load<GameObject> ("ui_hub_ngui"));

			}
			if (GO != null)
			{
				GO.transform.parent = contextView.transform;
			}
			enableCommonUIBottomSignal.Dispatch (false);
			yield return null;

			// The hub sub-context is loaded only when previousContext is null or empty.
			if (string.IsNullOrEmpty (gameSettingsModel.previousContext))
			{
				loadSubContextSignal.Dispatch ("ui_hub");
			}

			yield return null;
			
			finishedLoadingUIContext.Dispatch (true);
		}
	}
}
