/*
 * Single-pass loader for a main context and its sub-contexts. If the named context is absent, it
 * requests that scene. Otherwise it requests the first missing sub-context from its ContextsToLoad
 * list and stops. Only when every listed sub-context already exists does it finish. Offline, it
 * finishes immediately. Connected, a coroutine first updates the player and waits for networking
 * to go idle. Either way it ends with the player-data, finished-loading and exit-transition
 * signals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;
using JsonFx.Json;
using AssemblyCSharp;

namespace zalsario {
	public class LoadSubContextCommand : strange.extensions.command.impl.Command {

		[Inject]
		public string contextToLoad { get; set;}

		[Inject]
		public FinishedLoadingContextsSignal finishedLoadingContexts { get; set;}

		[Inject]
		public ExitSceneTransitionSignal exitSceneTransition {get;set;}

		[Inject("Networking")]
		public INetworking networking {get;set;}

		[Inject]
		public IRoutineRunner routineRunner { get; set;}

		[Inject]
		public IPlayer player {get;set;}

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated {get;set;}

		public override void Execute() {
            Debug.Log("LOAD SUB CONTEXTS OLD");
			string[] contextsToLoad = new string[0];
			GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
			bool mainContextLoaded = false;
			for (int i = 0; i < contexts.Length; i++) {
				if (contexts[i].name == contextToLoad) {
					mainContextLoaded = true;

					ContextsToLoad preloadContextsToLoad = contexts[i].GetComponent<ContextsToLoad>();
					if (preloadContextsToLoad) {
						contextsToLoad = new string[preloadContextsToLoad.contextsToLoad.Length];
						contextsToLoad = preloadContextsToLoad.contextsToLoad;
					}
				}
			}

			if (!mainContextLoaded) {
				Application.LoadLevelAdditive(contextToLoad.ToLower());
			} else {
				bool shouldContinue = true;
				// At most one missing sub-context is requested per Execute. When one is requested,
				// shouldContinue is false and this call signals nothing.
				foreach (string context in contextsToLoad) {
					bool isContextFound = false;
					foreach (GameObject go in contexts) {
						if (go.name == context) {
							isContextFound = true;
						}
					}

					if (!isContextFound) {
						// The listed name is loaded as written, without the lowercasing applied to
						// the main context.
						Application.LoadLevelAdditive(context);
						shouldContinue = false;
						break;
					}
				}

				if (shouldContinue) {
					if (networking.isConnected) {
						routineRunner.StartCoroutine(WaitForNetworking());
					} else {
						//Dispatch here to update player data when in main menu. will be overwritten by serviceblock response completion if connected to connection
						playerDataUpdated.Dispatch();
						finishedLoadingContexts.Dispatch();
						exitSceneTransition.Dispatch();
					}
				}
			}
		}

		private IEnumerator WaitForNetworking() {


			// The else path clears isBusy itself, so the wait loop below falls through at once.
			if (networking.isConnected) {
				networking.UpdatePlayer(player, OnUpdatePlayer);
			} else {
				if (Networking.staticIsGuest) {
					networking.UpdateGuestPlayer(player);
				}

				networking.isBusy = false;
			}
			
			// Cleared by OnUpdatePlayer, the callback handed to UpdatePlayer.
			while (networking.isBusy) {
                Debug.Log("UPDATING PLAYER");
				yield return null;
			}
			
			playerDataUpdated.Dispatch();
			// The finishing signals wait until networking is no longer connecting, updating or
			// loading.
			while (networking.isConnecting || networking.isUpdating || networking.isLoading) {
				yield return null;
			}

			finishedLoadingContexts.Dispatch();
            exitSceneTransition.Dispatch();
	    }

		public void OnUpdatePlayer(string result, object data) {
			networking.isBusy = false;
		}
	}
}
