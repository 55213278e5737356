/*
 * Older main context switch. It sets the lowercased name as the active context. If no
 * "context"-tagged object has the exact injected name, it requests that scene additively. If the
 * object is already present, it dispatches the sub-context load for the lowercased name instead.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
	public class LoadMainContextCommand : strange.extensions.command.impl.Command {

		[Inject]
		public string mainContextToLoad { get; set;}

		[Inject]
		public LoadSubContextSignal loadSubContextSignal { get; set;}

		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

		public override void Execute() {
			GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
			bool mainContextLoaded = false;
			foreach(GameObject go in contexts) {
				if (go.name == mainContextToLoad) {
					mainContextLoaded = true;
				}
			}

			if (!mainContextLoaded) {
				gameSettings.activeContext = mainContextToLoad.ToLower();
				Application.LoadLevelAdditive(mainContextToLoad.ToLower());
			} else {
				gameSettings.activeContext = mainContextToLoad.ToLower();
				loadSubContextSignal.Dispatch(mainContextToLoad.ToLower());				
			}
		}
	}
}
