/*
 * Runs the asset bundle update once at startup and then moves on to the game. On first
 * registration it starts the update on the manager and waits for the completion event. On success
 * it deletes the bundles on the delete list and waits for the next completion event. It then loads
 * themes, and once they are loaded it dispatches the signals that continue the game and destroys
 * the updater view. On failure it resets the app. The static runonce flag makes later
 * registrations skip the update and continue at once.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.api;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	public class AssetBundleUpdaterMediator : Mediator
	{
		[Inject]
		public AssetBundleUpdaterView view {get;set;}

		[Inject]
		public IAssetBundleManager assetBundleManager {get;set;}

		[Inject]
		public LoadSubContextSignal loadContextSignal{get;set;}

		[Inject]
		public AssetBundlesUpdatedSignal assetBundlesUpdatedSignal {get;set;}
		
		[Inject]
		public IGameSettingsModel gameSettingsModel {get;set;}

		[Inject]
		public ResetAppSignal resetAppSignal {get;set;}

		[Inject]
		public LoadThemesSignal loadThemesSignal { get; set; }

		[Inject]
		public LoadPreloaderSignal preLoaderSignal { get; set; }

		[Inject]
		public OnThemesLoadedSignal onThemesLoadedSignal { get; set; }

		[Inject]
		public EndLoreSignal endLoreSignal { get; set; }

		[Inject]
		public ShowSplashScreenSignal showSplashScreenSignal { get; set; }

		/// <summary>
		/// This is static, so it outlives any one mediator. It is cleared in WaitThenStartMainGame
		/// and set again when an update fails.
		/// </summary>
		public static bool runonce { get; set; }

		static AssetBundleUpdaterMediator()
		{
			runonce = true;
		}

		public override void OnRegister ()
		{
			view.init ();

			if (runonce) {
				assetBundleManager.OnAssetBundlesUpdated += HandleOnAssetBundlesUpdated;
				assetBundleManager.UpdateAssetBundles (AssetBundleDownloadList.Paths (), AssetBundleDownloadList.OnlineVersions (), view);

				onThemesLoadedSignal.AddListener (OnThemesLoaded);
			} else {
				view.OnUpdateABEnd();
				view.StartCoroutine(WaitThenStartMainGame());
			}
		}

		void HandleOnAssetBundlesUpdated (object sender, AssetBundleEventArgs e)
		{
			// The handler is swapped before DeleteAssets is called, so the next
			// OnAssetBundlesUpdated event goes to OnDeleteAssetBundlesUpdated, which starts the
			// theme load.
			assetBundleManager.OnAssetBundlesUpdated -= HandleOnAssetBundlesUpdated;
			assetBundleManager.OnAssetBundlesUpdated += OnDeleteAssetBundlesUpdated;

			if (e.updateSuccess) {
				Debug.Log("asset bundles updated successfuly");

				view.OnUpdateABEnd ();
				assetBundleManager.DeleteAssets (AssetBundleDownloadList.deleteList);

				preLoaderSignal.Dispatch ("noText", PRELOADER_TYPE.PART_SCREEN);
			} else {
				runonce = true;
				view.OnUpdateABEnd();
				
				Debug.LogWarning("asset bundles error encountered, please restart game");

				resetAppSignal.Dispatch();     // asset bundle update failed, we need to reload app to retry it.
			}
		}

		void OnDeleteAssetBundlesUpdated (object sender, AssetBundleEventArgs e)
		{
			assetBundleManager.OnAssetBundlesUpdated -= OnDeleteAssetBundlesUpdated;
			loadThemesSignal.Dispatch ();
		}

		protected void OnThemesLoaded(){
			view.StartCoroutine(WaitThenStartMainGame());
		}

		private IEnumerator WaitThenStartMainGame(){
			// runonce is cleared before any signal goes out, so every updater mediator registered
			// from here on takes the shortcut branch.
			runonce = false;
			LoadNextGameStart();
			GameObject.Destroy ( view.gameObject );
			yield break;
		}

		void LoadNextGameStart(){

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				showSplashScreenSignal.Dispatch(); 
				endLoreSignal.Dispatch();
			}
			gameSettingsModel.isNetworkLoaded = false;

			assetBundlesUpdatedSignal.Dispatch();
		}

		public override void OnRemove ()
		{
			// Either handler may still be attached, depending on how far the update got, so both
			// are detached.
			assetBundleManager.OnAssetBundlesUpdated -= HandleOnAssetBundlesUpdated;
			assetBundleManager.OnAssetBundlesUpdated -= OnDeleteAssetBundlesUpdated;

			onThemesLoadedSignal.RemoveListener (OnThemesLoaded);
		}
	}
}
