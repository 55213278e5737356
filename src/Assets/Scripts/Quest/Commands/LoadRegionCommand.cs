/*
 * Loads the prefab for the chosen quest region into the shared quest asset dictionary, then
 * dispatches FinishedLoadRegionSignal. Execute stores the region as a zero-based index on the
 * quest manager. It then starts one of two coroutines on the context view: a Resources load, or an
 * asset-bundle load when bundles are in use. The bundle path polls a field that the load callback
 * fills. If the callback receives no bundles, it shows a preloader, asks the bundle manager to
 * download the bundle, logs progress each second, and on success retries the local load through
 * the same callback. If the download fails, it dispatches the reset signal.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	
	public class LoadRegionCommand : Command {
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
	    public GameObject contextView { get; set; }
		
		[Inject]
	    public LoadRegionSignal loadRegionSignal { get; set; }
		
		[Inject]
		public int regionNumber { get; set; }
		
		[Inject]
		public IQuestManager questManager { get; set; }
		
		[Inject]
		public IQuestConfig questConfig { get; set; }
		
		[Inject]
		public IQuestAssetManager assetManager { get; set; }
		
		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }
		
		[Inject]
		public FinishedLoadRegionSignal finishedLoadRegionSignal { get; set; }
		
		[Inject]
		public ResetAppSignal resetAppSignal { get; set; }	// for delayed asset bundles
		
		[Inject]
		public LoadPreloaderSignal loadPreloader { get; set; }	// for delayed asset bundles
		
		/// <summary>
		/// Shared between the coroutine and the callback: the callback first sets it to the loaded
		/// bundle, which ends the wait loop, and the coroutine then overwrites it with the region
		/// asset itself.
		/// </summary>
		private Object assetBundleGenericObject;
		/// <summary>
		/// Kept so the update handler can stop exactly the progress-logging coroutine that was
		/// started.
		/// </summary>
		private IEnumerator tempDelayedDownloadMonitorRoutine;
		
		public override void Execute ()
	    {
			questManager.isShowingWorld = false;
			// regionNumber is one-based, so region 1 becomes index 0; every later lookup into the
			// QuestLookup tables uses this index.
			questManager.currentRegion = regionNumber - 1;
			
			if(AssetBundleManager.useAssetBundles) {
				// Commands are not MonoBehaviours, so their coroutines run on the context view's
				// MonoBehaviour component.
				contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadRegionAssetBundle(questConfig));
			} else {
				contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadRegion(questConfig));
			}			
		}		
		
		private IEnumerator LoadRegion(IQuestConfig questConfig) {
			int currentRegionIndex = questManager.currentRegion;
			// The non-generic IDictionary indexer of a Dictionary returns null for a missing key
			// instead of throwing, so this test is true both when the key is absent and when its
			// value is null.
			if(assetManager.assets[QuestLookup.QuestRegionAssetIds[currentRegionIndex].ToString()] == null) {
				UnityEngine.Object regionObj = Resources.Load<GameObject>(QuestLookup.QuestRegionMaps[currentRegionIndex]);
				yield return regionObj;
				assetManager.assets.Add(QuestLookup.QuestRegionAssetIds[currentRegionIndex].ToString(), regionObj);
			}
			
			finishedLoadRegionSignal.Dispatch();
		}
		
		private IEnumerator LoadRegionAssetBundle(IQuestConfig questConfig) {
			yield return null;
			int currentRegionIndex = questManager.currentRegion;
			MonoBehaviour mbRef = contextView.GetComponent<MonoBehaviour>();
			
			string urlQuestDependencies = Utilities.FixLocalAssetBundleName("Quest/Regions/QuestDependencies");
			
			// Cleared before each load so the wait loop below cannot pass on a value left over
			// from an earlier run.
			assetBundleGenericObject = null;
			string uiRegion = QuestLookup.QuestRegionAssetIds[currentRegionIndex].ToString();
			string uiRegionAsset = QuestLookup.QuestRegionMaps[currentRegionIndex];
			string urlRegionAssetBundle = Utilities.FixLocalAssetBundleName(uiRegionAsset);
			string urlRegionAsset = Utilities.FixLocalAssetBundleAssetName(uiRegionAsset);
			
			// The bundle is loaded only when no usable cached asset exists; otherwise the
			// coroutine goes straight to unloading bundles and dispatching the finished signal.
			if(!assetManager.assets.Contains(uiRegion) || assetManager.assets[uiRegion] == null) {
				assetBundleManager.LoadLocalAssetBundle(urlRegionAssetBundle, mbRef, HandleOnAssetBundleLoaded);

				// Waits one frame at a time until HandleOnAssetBundleLoaded stores a bundle. On
				// the delayed-download path, the field stays null through the whole download and
				// the retried local load.
				while(assetBundleGenericObject == null) {
					yield return null;
				}
				
				// A null result means the bundle loaded but holds no GameObject under the asset
				// name derived from the region map path.
				assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlRegionAssetBundle, urlRegionAsset, typeof(GameObject));
				if(assetBundleGenericObject == null) {
					throw new System.Exception("wasn't able to load asset " + urlRegionAsset + " for asset bundle: " + urlRegionAssetBundle + ", please check the crc.txt file");
				} else {
					// Assigning by key replaces a cached null value, while Add is used only for a
					// new key, because Add throws when the key already exists.
					if(assetManager.assets.Contains(uiRegion)) {
						assetManager.assets[uiRegion] = assetBundleGenericObject;
					} else {
						assetManager.assets.Add(uiRegion, assetBundleGenericObject);
					}
					
					AssetBundle abGO = assetBundleManager.GetLoadedAssetBundle(urlRegionAssetBundle);
					assetBundleManager.UnloadLocalAssetBundle(abGO, false);
				}
			}
			
			// Runs on both the cached and the freshly loaded paths, so the finished signal always
			// follows the unload.
			assetBundleManager.UnloadAllLocalAssetBundles(false);
			finishedLoadRegionSignal.Dispatch();
		}
		
		
		private void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e) {
			// A null bundle array is treated as a bundle that is not stored locally and has to be
			// downloaded.
			if(e.assetBundles == null) {
				Debug.Log("probably a delayed asset bundle, trying to download from net");
				loadPreloader.Dispatch("updating", PRELOADER_TYPE.DELAYED_LOADING);
				
				// probably an asset bundle that didn't come with the apk
				int currentRegionIndex = questManager.currentRegion;
				string assetFileName = System.IO.Path.GetFileName(QuestLookup.QuestRegionMaps[currentRegionIndex]);
				// The download list is keyed by the file name of the region map path, and its
				// first string is converted to a uint CRC below; Convert.ToUInt32 throws if that
				// string is not numeric.
				string crc = AssetBundleDownloadList.abDelayedDownloadList[assetFileName][0];
				
				// Subscribed before the update starts so that its completion cannot be missed; the
				// handler removes itself when it runs.
				assetBundleManager.OnAssetBundlesUpdated += HandleOnAssetBundlesUpdated;
				
				assetBundleManager.UpdateDelayedAssetBundles(new string[]{QuestLookup.QuestRegionMaps[currentRegionIndex]}, new uint[]{System.Convert.ToUInt32(crc)}, MainBootstrap.mainBootStrap);
				
				tempDelayedDownloadMonitorRoutine = MonitorABDownloadProgress();
				MainBootstrap.mainBootStrap.StartCoroutine(tempDelayedDownloadMonitorRoutine);
				
			} else {
				// An empty array, unlike a null one, is treated as a hard failure rather than as a
				// candidate for download.
				if(e.assetBundles.Length == 0) {
					throw new UnityException("could not load preload local asset bundle for quest");
				} else {
					
					assetBundleGenericObject = e.assetBundles[0];
				}	
			}
		}
		
		
		/// <summary>
		/// Never ends by itself; only the StopCoroutine call in HandleOnAssetBundlesUpdated stops
		/// it.
		/// </summary>
		private IEnumerator MonitorABDownloadProgress() {
			while(true) {
				Debug.Log("delayed quest ab file download progress: " + assetBundleManager.FileProgress());
				Debug.Log("delayed quest ab overall download progress: " + assetBundleManager.Progress());
				yield return new WaitForSeconds(1);
			}
		}
		
		// for delayed asset bundles
		private void HandleOnAssetBundlesUpdated(object sender, AssetBundleEventArgs e) {
			// Unsubscribed first so that a later bundle update does not run this handler a second
			// time.
			assetBundleManager.OnAssetBundlesUpdated -= HandleOnAssetBundlesUpdated;
			MainBootstrap.mainBootStrap.StopCoroutine(tempDelayedDownloadMonitorRoutine);
			tempDelayedDownloadMonitorRoutine = null;
			
			if(e.updateSuccess) {
				Debug.Log("asset bundles updated successfuly");
				MonoBehaviour mbRef = contextView.GetComponent<MonoBehaviour>();
				
				int currentRegionIndex = questManager.currentRegion;
				string uiRegion = QuestLookup.QuestRegionAssetIds[currentRegionIndex].ToString();
				string uiRegionAsset = QuestLookup.QuestRegionMaps[currentRegionIndex];
				string urlRegionAssetBundle = Utilities.FixLocalAssetBundleName(uiRegionAsset);
				
				// Retries with the same callback; once the bundle is present, the callback sets
				// assetBundleGenericObject and the waiting coroutine continues.
				assetBundleManager.LoadLocalAssetBundle(urlRegionAssetBundle, mbRef, HandleOnAssetBundleLoaded);
				
			} else {
				Debug.LogWarning("delayed asset bundles error encountered, please restart game");
				resetAppSignal.Dispatch();
			}
		} 
	}
}
