/*
 * Destroys the sub-contexts of a named context. It reads the ContextsToLoad list from the
 * "context"-tagged object with that name, then destroys every tagged object whose name matches an
 * entry. If no object has the name, the list stays empty and nothing is destroyed.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
	public class UnloadSubContextCommand : strange.extensions.command.impl.Command {

		[Inject]
		public string contextName {get;set;}

		public override void Execute() {

			string[] contextsToLoad = new string[0];
			GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
			for (int i = 0; i < contexts.Length; i++) {
				if (contexts[i].name == contextName) {
					ContextsToLoad preloadContextsToLoad = contexts[i].GetComponent<ContextsToLoad>();
					contextsToLoad = new string[preloadContextsToLoad.contextsToLoad.Length];
					contextsToLoad = preloadContextsToLoad.contextsToLoad;
				}
			}

			for (int i = 0; i < contexts.Length; i++) {
				for (int j = 0; j < contextsToLoad.Length; j++) {
					if (contexts[i].name == contextsToLoad[j]) {
						UnityEngine.Object.Destroy(contexts[i]);
					}
				}
			}
		}
	}
}
