/*
 * Fills the quest asset manager with the UI prefabs the quest screens need, then dispatches
 * FinishedPreLoadQuestSignal. PreLoadAssets starts one of two coroutines on the context view's
 * MonoBehaviour. One loads all four prefabs from Resources. The other loads the world UI from a
 * local asset bundle and the rest from Resources. A prefab is loaded only while its entry in
 * assetManager is null, so entries already present are kept.
 */
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;
using System;

namespace zalsario {
	public class QuestPreLoader : IQuestPreLoader {

		[Inject] public FinishedPreLoadQuestSignal finishedPreLoadQuestSignal { get; set; }
		[Inject] public IQuestAssetManager assetManager { get; set; }
		[Inject] public IAssetBundleManager assetBundleManager { get; set; }
		[Inject (ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
		[Inject] public LoadCover loadCover { get; set; }
		[Inject] public IQuestManager questManager { get; set; }
		[Inject] public LoadRegionSignal loadRegionSignal { get; set; }
		[Inject] public LoadPreloaderSignal loadPreloaderSignal { get; set; }
		[Inject] public IPlayer player { get; set; }

		private UnityEngine.Object assetBundleGenericObject;

		public void PreLoadAssets(IQuestConfig questConfig) {
			Debug.Log ("preloading quest assets now...");
			if(AssetBundleManager.useAssetBundles) {
				contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadAssetBundleAssets(questConfig));
			} else {
				contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadAssets(questConfig));
			}
		}

		IEnumerator LoadAssets(IQuestConfig questConfig) {
			// Defers the work one frame past the StartCoroutine call.
			yield return null;

			if(assetManager.assets[QUEST_ASSET_ID.UI_WORLD.ToString()] == null) {
				UnityEngine.Object uiObj = Resources.Load<GameObject>("Quest/ui_quest_world_ngui");
				// Resources.Load is synchronous, so yielding the loaded object only spreads the
				// loads across frames.
				yield return uiObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_WORLD.ToString(), uiObj);
			}
			if(assetManager.assets[QUEST_ASSET_ID.UI_COMMON.ToString()] == null) {
				UnityEngine.Object uiCommonObj = Resources.Load<GameObject>("ui_common_ngui");
				yield return uiCommonObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_COMMON.ToString(), uiCommonObj);
			}
			if(assetManager.assets[QUEST_ASSET_ID.UI_STAGE_STATS.ToString()] == null) {
				UnityEngine.Object uiStageStatsObj = Resources.Load<GameObject>("Quest/ui_quest_critter_selection");
				yield return uiStageStatsObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_STAGE_STATS.ToString(), uiStageStatsObj);
			}

			if(assetManager.assets[QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString()] == null) {
				UnityEngine.Object uiWorldFriendProgObj = Resources.Load<GameObject>("Quest/friendProgressDisplay");
				yield return uiWorldFriendProgObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString(), uiWorldFriendProgObj);
			}

			Debug.Log ("just finished loading quest assets");
			
			finishedPreLoadQuestSignal.Dispatch();
		}

		IEnumerator LoadAssetBundleAssets(IQuestConfig questConfig) {
			yield return null;
			MonoBehaviour mbRef = contextView.GetComponent <MonoBehaviour>();
			string urlQuestDependencies = "Quest/Regions/QuestDependencies".FixLocalAssetBundleName();
			// Cleared here because the wait loop below polls this field until
			// HandleOnAssetBundleLoaded stores the bundle in it.
			assetBundleGenericObject = null;
			
			//asset bundle for ui world
			string uiWorld = QUEST_ASSET_ID.UI_WORLD.ToString();
			string worldAssetString = "Quest/ui_quest_world_ngui";
			string urlWorldAssetBundle = worldAssetString.FixLocalAssetBundleName();
			string urlWorldAsset = worldAssetString.FixLocalAssetBundleAssetName();
			// Unlike the other checks, this one also tests Contains, so a missing key and a null
			// value both trigger the bundle load.
			if(!assetManager.assets.Contains(uiWorld) || assetManager.assets[uiWorld]==null) {
				//bring in asset bundle, get asset
				assetBundleManager.LoadLocalAssetBundle(urlWorldAssetBundle, mbRef, HandleOnAssetBundleLoaded);
				// Checks once per frame; the loop ends only when the load handler has set the
				// field.
				while(assetBundleGenericObject == null) {
					yield return null;
				}
				
				// The same field is reused to hold the loaded prefab, replacing the bundle the
				// handler stored.
				assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlWorldAssetBundle, urlWorldAsset, typeof(GameObject));
				// A null asset stops the coroutine with an exception, so the finished signal is
				// not dispatched.
				if(assetBundleGenericObject == null) {
					throw new Exception("wasn't able to load asset "+urlWorldAsset+" for asset bundle: "+urlWorldAssetBundle+", please check the crc.txt file");
				}
				// Overwrites an existing null entry instead of adding the key a second time.
				if(assetManager.assets.Contains(uiWorld)) {
					assetManager.assets[uiWorld] = assetBundleGenericObject;
				} else {
					assetManager.assets.Add(uiWorld, assetBundleGenericObject);
				}
				
				//then unload asset bundle
				AssetBundle abGO = assetBundleManager.GetLoadedAssetBundle(urlWorldAssetBundle);
				assetBundleManager.UnloadLocalAssetBundle(abGO, false);
			}

			//asset bundle for ui common
			if(assetManager.assets[QUEST_ASSET_ID.UI_COMMON.ToString()]==null) {
				GameObject GO = null;
				GO = Resources.Load <GameObject>("ui_common_ngui");
				yield return GO;
				assetManager.assets.Add(QUEST_ASSET_ID.UI_COMMON.ToString(), GO);
			}
			
			
			//get ui stage stats from resources folder
			if(assetManager.assets[QUEST_ASSET_ID.UI_STAGE_STATS.ToString()]==null) {
				UnityEngine.Object uiStageStatsObj = Resources.Load<GameObject>("Quest/ui_quest_critter_selection");
				yield return uiStageStatsObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_STAGE_STATS.ToString(), uiStageStatsObj);
			}

			//get ui friend progress from resources folder
			if(assetManager.assets[QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString()]==null) {
				UnityEngine.Object uiWorldFriendProgObj = Resources.Load <GameObject>("Quest/friendProgressDisplay");
				yield return uiWorldFriendProgObj;
				assetManager.assets.Add (QUEST_ASSET_ID.UI_WORLD_FRIEND_PROGRESS.ToString(), uiWorldFriendProgObj);
			}
			
			//	UNLOADING ALL ASSET BUNDLES IN LOCALLOADACTIVELIST
			assetBundleManager.UnloadAllLocalAssetBundles(false);
			
			// In the quest UI context this signal runs QuestWorldUIInitCommand, which instantiates
			// the prefabs stored above.
			finishedPreLoadQuestSignal.Dispatch();
		}		
		
		/// <summary>
		/// Called by the asset bundle manager when the local load ends. It throws if no bundle came
		/// back; otherwise it stores the first bundle, which ends the wait loop.
		/// </summary>
		private void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e) {
			if(e.assetBundles.Length==0){
				throw new UnityException("could not load preload local asset bundle for battle");
			}
			assetBundleGenericObject = e.assetBundles[0];
		}
	}
}
