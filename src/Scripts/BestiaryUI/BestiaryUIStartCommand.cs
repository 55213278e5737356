/*
 * Runs when the bestiary UI context starts, doing its steps in a coroutine on the injected routine
 * runner so they can span frames. It signals that UI loading has begun with false and requests the
 * assistant UI under the context view, then waits a frame. Next it reuses an object tagged "ngui",
 * or instantiates the "ui_bestiary_ngui_new" prefab from Resources, and parents it under the
 * context view. After one more frame it signals with true that loading has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using JsonFx.Json;
using System.Xml.Serialization;

namespace zalsario
{
    public class BestiaryUIStartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        
        [Inject]
        public LoadAssistantUISignal loadAssistantUI { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }

		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get; set; }

        public BestiaryUIStartCommand()
        {

        }

        public override void Execute()
        {
			// Execute returns as soon as the coroutine is started; the remaining steps run on the
			// routine runner over the following frames.
			routineRunner.StartCoroutine(ExecuteInOrder());
		}

		IEnumerator ExecuteInOrder()
		{
			finishedLoadingUIContext.Dispatch(false);
			GameObject GO = null;
			loadAssistantUI.Dispatch(contextView.transform);
			yield return null;

			// FindGameObjectWithTag only finds active objects, so an inactive "ngui" object also
			// leads to a new instance of the prefab.
			GO = GameObject.FindGameObjectWithTag("ngui");
			if(GO == null)
			{
				// If Resources holds no prefab with this name, Resources.Load returns null and
				// Instantiate throws.
				GO = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("ui_bestiary_ngui_new")) as GameObject;
			}

			// Setting transform.parent keeps the object's world position instead of resetting it
			// relative to the context view.
			GO.transform.parent = contextView.transform;

			yield return null;
			// The true dispatch marks the UI context as loaded, one frame after the UI root was
			// parented.
			finishedLoadingUIContext.Dispatch (true);
            Debug.Log("LOAD BESTIARY UI START COMMAND");
		}
	}
}
