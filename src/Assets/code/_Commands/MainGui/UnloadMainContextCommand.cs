/*
 * Unloads the active context. It first dispatches the sub-context unload for the active name. It
 * then destroys every "context"-tagged object with that name, unless the active context is "main",
 * which this command leaves in place.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
	public class UnloadMainContextCommand : strange.extensions.command.impl.Command {

		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

		[Inject]
		public UnloadSubContextSignal unloadSubContextSignal {get;set;}

		public override void Execute() {

			Debug.Log("UNLOAD " + gameSettings.activeContext);
			unloadSubContextSignal.Dispatch(gameSettings.activeContext);

			GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
			foreach(GameObject go in contexts) {
				if (go.name == gameSettings.activeContext && gameSettings.activeContext != "main") {
					UnityEngine.Object.Destroy(go);
				}
			}
		}
	}
}
