/*
 * Switches the main context in a coroutine. It destroys every "context"-tagged object other than
 * "main", cleaning quest and battle assets, then unloads unused assets and collects garbage. Next
 * it records the previous and active context and polls each frame until the requested context
 * object exists. That object's ContextsToLoad names are then dispatched as the sub-contexts. The
 * steps are virtual so a subclass can replace them, and two static fields keep the last two
 * requested names across command instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;
using AssemblyCSharp;

namespace zalsario {
    public class LoadMainContextNewCommand : strange.extensions.command.impl.Command {

        /// <summary>
        /// Holds the name requested before the latest one; both statics are written only in
        /// Execute.
        /// </summary>
        public static string lastLoadedMainContext = string.Empty;
        public static string contextToLoad = string.Empty;

        [Inject]
        public string mainContextToLoad { get; set;}

        [Inject]
        public LoadSubContextsSignal loadSubContextsSignal { get; set;}

        [Inject]
        public IGameSettingsModel gameSettings {get;set;}

        [Inject]
        public IRoutineRunner routineRunner { get; set;}

        //Activate AP timer signal
        [Inject]
        public HideApTimerSignal hideApTimer {get;set;}

        [Inject]
        public IQuestAssetManager questAssetManager { get; set;}

        [Inject]
        public IBattleAssetManager battleAssetManager {get;set;}

        public override void Execute() {
            // The old contextToLoad must be copied before it is overwritten: requests "a" then "b"
            // leave lastLoadedMainContext "a" and contextToLoad "b".
            lastLoadedMainContext = contextToLoad;
            contextToLoad = mainContextToLoad;

            routineRunner.StartCoroutine(ExecuteInOrder());
        }

        //Separed functions for overriding
        protected virtual IEnumerator ExecuteInOrder() {
            yield return routineRunner.StartCoroutine(UnloadContexts());
            yield return Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield return routineRunner.StartCoroutine(LoadNewContexts());
        }
        //Separed functions for overriding
        protected virtual IEnumerator UnloadContexts() {
            GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
            foreach(GameObject go in contexts) {
                if (go.name != "main") {
                    UnityEngine.Object.Destroy(go);
                    // Runs once per destroyed context, so with three non-main contexts both
                    // managers are cleaned three times. With none, they are not cleaned at all.
                    questAssetManager.CleanAll();
                    battleAssetManager.CleanAll();
                }
            }

            //Activate AP timer signal
            hideApTimer.Dispatch();
            yield return null;
        }

        //Separed functions for overriding
        protected virtual IEnumerator LoadNewContexts() {

            // Both settings are updated before polling starts, so gameSettings already holds the
            // new context while its scene is still loading.
            gameSettings.previousContext = gameSettings.activeContext;
            gameSettings.activeContext = mainContextToLoad.ToLower();

            GameObject mainContext = null;
            // Waits one frame per attempt until GetMainContextGO returns the matching object.
            while (mainContext == null) {
                mainContext = GetMainContextGO();
                yield return null;
            }

            string[] subContexts = this.GetSubContextsNames(mainContext);
            if (subContexts.Length > 0) {
                loadSubContextsSignal.Dispatch(subContexts);
            }

            else
            {
                loadSubContextsSignal.Dispatch(subContexts);
            }
        }

        protected virtual GameObject GetMainContextGO() {

            // On a miss, the code requests an additive load of the lowercased name and returns
            // null. Because the match is exact, the loaded scene's context object must carry the
            // injected casing to be found.
            GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");

            bool mainContextLoaded = false;
            foreach(GameObject go in contexts) {
                if (go.name == mainContextToLoad) {
                    mainContextLoaded = true;
                    return go;
                }
            }

            if (!mainContextLoaded) {
                Application.LoadLevelAdditive(mainContextToLoad.ToLower());
            }
            return null;
        }

        /// <summary>
        /// A context object without a ContextsToLoad component yields an empty array, which still
        /// gets dispatched.
        /// </summary>
        protected virtual string[] GetSubContextsNames(GameObject mainContext) {
            ContextsToLoad contextsToLoad = mainContext.GetComponent<ContextsToLoad>();
            if (contextsToLoad) {
                return contextsToLoad.contextsToLoad;
            }
            return new string[]{};
        }

        public static bool IsCachingEnabled() {
            return true;
        }
    }
}
