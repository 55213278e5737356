/*
 * Switches the main context using an asset bundle. It destroys every "context"-tagged object
 * except "main", frees unused assets, then asks the asset bundle manager to load the scene named
 * by the injected string. Loading finishes in an event callback. The callback records the previous
 * and active context, then starts polling for the main context object. That object's
 * ContextsToLoad list is dispatched as the sub-contexts to load. Control passes through several
 * coroutines and one event handler, all run by the injected routine runner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
    public class LoadMainABContextCommand : LoadMainContextNewCommand {

        /// <summary>
        /// Compared case-sensitively against GameObject names, but lowercased when stored as the
        /// active context or loaded as a level.
        /// </summary>
        [Inject]
        public string mainContextToLoad { get; set;}

        [Inject]
        public LoadSubABContextsSignal loadSubABContextsSignal { get; set;}

        [Inject]
        public IGameSettingsModel gameSettings {get;set;}

        [Inject]
        public IRoutineRunner routineRunner { get; set;}

        //Activate AP timer signal
        [Inject]
        public HideApTimerSignal hideApTimer {get;set;}

        [Inject]
        public IAssetBundleManager assetBundleManager {get;set;}

        public override void Execute() {
            routineRunner.StartCoroutine(ExecuteInOrder());
        }

        protected override IEnumerator ExecuteInOrder() {
            // Each step is yielded, so destruction and asset unloading complete before the new
            // scene is requested. UnloadUnusedAssets followed by GC.Collect releases memory held
            // by the destroyed contexts.
            yield return routineRunner.StartCoroutine(UnloadContexts());
            yield return Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield return routineRunner.StartCoroutine(LoadNewABContexts());
        }

        private IEnumerator UnloadContexts() {
            GameObject[] contexts = GameObject.FindGameObjectsWithTag("context");
            foreach(GameObject go in contexts) {
                if (!go.name.Equals("main")) {
                    UnityEngine.Object.Destroy(go);
                }
            }

            //Activate AP timer signal
            hideApTimer.Dispatch();
            yield return null;
        }

        private IEnumerator LoadNewABContexts() {
            yield return routineRunner.StartCoroutine(LoadABContexts());
        }

        private IEnumerator LoadABContexts() {
            yield return null;
            // Subscribe before starting the load. The handler removes itself on its first call, so
            // each command instance reacts to one load event.
            assetBundleManager.OnAssetBundleLoaded += OnAssetBundleLoaded;
            assetBundleManager.LoadAssetBundleScene(mainContextToLoad, MainBootstrap.mainBootStrap);

        }
        //callback for OnAssetBundleLoaded
        private void OnAssetBundleLoaded(object sender, AssetBundleEventArgs abea) {
            assetBundleManager.OnAssetBundleLoaded -= OnAssetBundleLoaded;

            // An empty bundle array is treated as a failed load and throws before the active and
            // previous context are changed.
            if(abea.assetBundles.Length == 0)
                throw new UnityException("could not load preload local asset bundle context "+this.mainContextToLoad);

            Debug.Log("asset bundle scene "+this.mainContextToLoad+" loaded sucessfully");

            //Store previous context loaded
            gameSettings.previousContext = gameSettings.activeContext;
            // previousContext has already taken the old active value. The new name is stored
            // lowercased, so "UI_Hub" becomes "ui_hub".
            gameSettings.activeContext = this.mainContextToLoad.ToLower();
            routineRunner.StartCoroutine(LoadNewContexts());
        }

        private IEnumerator LoadNewContexts() {

            GameObject mainContext = null;
            // Polls once per frame until a context object with the exact injected name exists.
            // Each miss in GetMainContextGO also requests an additive load of the lowercased name.
            while (mainContext == null) {
                mainContext = GetMainContextGO();
                yield return null;
            }

            //New way of seaching for the contexts to load
            string[] subContexts = this.GetSubContextsNames(mainContext);
            // Both branches dispatch the same array, so the signal fires even with no
            // sub-contexts. The else branch only adds a log line.
            if (subContexts.Length > 0) {
                loadSubABContextsSignal.Dispatch(subContexts);
            }

            else
            {
                loadSubABContextsSignal.Dispatch(subContexts);
                Debug.Log("NO SUB CONTEXTS");
            }

        }

        private GameObject GetMainContextGO() {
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

        private string[] GetSubContextsNames(GameObject mainContext) {
            ContextsToLoad contextsToLoad = mainContext.GetComponent<ContextsToLoad>();
            // Unity object truthiness: a missing component gives an empty array instead of null.
            if (contextsToLoad) {
                return contextsToLoad.contextsToLoad;
            }
            return new string[]{};
        }
    }
}
