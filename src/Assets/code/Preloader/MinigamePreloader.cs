/*
 * Caches the prefab of the critter being trained in the battle asset manager before a minigame
 * starts. PreLoadAssets clears any held bundle object. It then runs a coroutine on the context
 * view's MonoBehaviour, taking the asset bundle path or the Resources path according to
 * AssetBundleManager.useAssetBundles. The Resources path stores the loaded prefab under its path
 * key, so later loads of the same critter reuse it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using strange.extensions.context.api;

namespace zalsario
{
	///<summary>
	///Handles all pre-loading of assets for minigame.
	///</summary>
	public class MinigamePreloader : IMinigamePreloader
	{
		/// <summary>
		/// Holds the first bundle passed to HandleOnAssetBundleLoaded, and is reset at each
		/// PreLoadAssets call.
		/// </summary>
		private UnityEngine.Object assetBundleGenericObject;

		public MinigamePreloader() {}

		[Inject]
		public FinishedPreLoadBattleSignal finishedPreLoadBattleSignal {get;set;}

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }


		public void PreLoadAssets(IMinigameConfig minigameConfig)
		{
			if (assetBundleGenericObject != null) {
				assetBundleGenericObject = null;
			}

			if (AssetBundleManager.useAssetBundles) {
				// This class is not a MonoBehaviour, so it borrows one from the context view to
				// run coroutines. The context view must therefore have a MonoBehaviour component.
				contextView.GetComponent<MonoBehaviour> ().StartCoroutine (LoadAssetBundleAssets (minigameConfig));

			} else {
				contextView.GetComponent<MonoBehaviour> ().StartCoroutine (LoadAssets (minigameConfig));
			}
		}

		/// <summary>
		/// Gets the prefabs and assets and puts them into the assetmanager.
		/// </summary>
		private IEnumerator LoadAssets(IMinigameConfig minigameConfig)
		{
			yield return null;

			// The critter type resolves to a prefab path, and that path is also the cache key.
			ICritterTypeLookup incubatorCritterTypeLookup = CritterLookup.CritterReference (minigameConfig.critterToTrain.type);

			// The prefab is loaded only when the key is absent or mapped to null. If
			// Resources.Load returns null, that null is still stored.
			if(assetManager.assets.ContainsKey(incubatorCritterTypeLookup.urlGameObject) == false || assetManager.assets[incubatorCritterTypeLookup.urlGameObject]==null)
			{
				UnityEngine.Object critterAssetObj = Resources.Load(incubatorCritterTypeLookup.urlGameObject);
				// Resources.Load is synchronous, so yielding its result only waits one frame.
				yield return critterAssetObj;
				// An existing null entry is updated in place. Add is used only for a new key,
				// because Add throws on a duplicate key.
				if(assetManager.assets.ContainsKey(incubatorCritterTypeLookup.urlGameObject))
					assetManager.assets[incubatorCritterTypeLookup.urlGameObject] = critterAssetObj;
				else
					assetManager.assets.Add(incubatorCritterTypeLookup.urlGameObject,critterAssetObj);
			}
		}

		private IEnumerator LoadAssetBundleAssets(IMinigameConfig minigameConfig) {
			yield return null;
		}

		private void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e) {
			// An empty bundle array throws rather than leaving the object unset.
			if (e.assetBundles.Length == 0) {

				throw new UnityException ("could not load preload local asset bundle for minigame");
			}

			assetBundleGenericObject = e.assetBundles [0];
		}
	}
}
