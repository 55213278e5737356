/*
 * Loads each named sub-context scene additively, in order. For each name it retries every 0.1 s
 * until a "context"-tagged object with that exact name appears. It then waits one more second,
 * unloads all asset bundle scenes and signals that loading is finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;
using JsonFx.Json;
using AssemblyCSharp;

namespace zalsario {
    public class LoadSubABContextsCommand : LoadSubContextsCommand {

        [Inject]
        public string[] contextsToLoad { get; set;}

        [Inject]
        public FinishedLoadingContextsSignal finishedLoadingContexts { get; set;}

        [Inject("Networking")]
        public INetworking networking {get;set;}

        [Inject]
        public IRoutineRunner routineRunner { get; set;}

        [Inject]
        public IPlayer player {get;set;}

        [Inject]
        public IAssetBundleManager assetBundleManager {get;set;}

        public override void Execute() {
            routineRunner.StartCoroutine(ExecuteInOrder());
        }

        private IEnumerator ExecuteInOrder() {
            int i = 0;
            //Make sure all subcontexts have been loaded before firing event
            while (i < contextsToLoad.Length) {
                // A context counts as loaded only once its object is found. For example, two
                // absent names take at least 0.2 s plus the 1 s pause, while a name already
                // present adds no wait.
                while (!SearchContext(contextsToLoad[i])) {

                    Application.LoadLevelAdditive(contextsToLoad[i].ToLower());
                    yield return new WaitForSeconds(0.1f);
                }

                i++;
            }

            yield return new WaitForSeconds(1f);

            // Bundle scenes are unloaded only after every listed sub-context object has been
            // found.
            assetBundleManager.UnloadAllAssetBundleScenes(true);
            finishedLoadingContexts.Dispatch();
        }


        private bool SearchContext(string contextName) {
            GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
            for (int i = 0; i < contexts.Length; i++) {
                if (contexts[i].name == contextName) {
                    return true;
                }
            }
            return false;
        }
    }
}
