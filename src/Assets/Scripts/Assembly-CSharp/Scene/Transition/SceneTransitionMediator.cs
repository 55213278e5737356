/*
 * Links transition signals to SceneTransitionView. An enter signal starts the view's fade in. When
 * that fade finishes, the view raises changeSceneSignal, and ChangeScene dispatches the
 * main-context load and starts UpdatePlayer. UpdatePlayer refreshes the player, then waits on
 * three flags: contexts loaded, quest preloaded, and UI ready. It then drops the preloader unless
 * told to skip and starts the fade out. The view's doneLoadingSceneSignal then releases button
 * locks and dispatches the exit signal. Cover signals go straight to the view's cover fades.
 */
using strange.extensions.mediation.impl;
using System;
using System.Collections;
using UnityEngine;

namespace zalsario
{

	public class SceneTransitionMediator : Mediator
	{

        [Inject]
		public SceneTransitionView view
		{
			get;
			set;
		}

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition
		{
			get;
			set;
		}

		[Inject]
        public EnterABSceneTransitionSignal enterABSceneTransitionSignal
		{
			get;
			set;
		}

		[Inject]
		public ExitSceneTransitionSignal exitSceneTransition
		{
			get;
			set;
		}

		[Inject]
		public LoadPreloaderSignal loadPreloader
		{
			get;
			set;
		}

		[Inject]
		public UnloadPreloaderSignal unloadPreloader
		{
			get;
			set;
		}

		[Inject]
		public FinishedLoadingContextsSignal finishedLoadingContexts
		{
			get;
			set;
		}

		[Inject]
		public LoadMainContextNewSignal loadMainContextNew
		{
			get;
			set;
		}

        [Inject]
        public LoadMainABContextSignal loadMainABContextSignal
        {
            get;
            set;
        }

		[Inject("Networking")]
		public INetworking networking
		{
			get;
			set;
		}

		[Inject]
		public IPlayer player
		{
			get;
			set;
		}

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated
		{
			get;
			set;
		}

		[Inject]
		public FinishedPreLoadQuestSignal finishedPreloadQuest
		{
			get;
			set;
		}

		[Inject]
		public ReleaseButtonLockSignal releaseButtonLockSignal
		{
			get;
			set;
		}

		[Inject]
		public RestLoadCover restLoadCover
		{
			get;
			set;
		}

		[Inject]
		public RestRemoveCover restRemoveCover
		{
			get;
			set;
		}

		[Inject]
		public LoadCover loadCover
		{
			get;
			set;
		}

		[Inject]
		public RemoveCover removeCover
		{
			get;
			set;
		}

		[Inject]
		public IAssetBundleManager assetBundleManager
		{
			get;
			set;
		}

		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext
		{
			get;
			set;
		}

		[Inject]
		public IQuestManager questManager
		{
			get;
			set;
		}

		[Inject]
		public LoadRegionSignal loadRegionSignal
		{
			get;
			set;
		}

        /// <summary>
        /// Copied from each enter signal. When true, the preloader is left up after the fade out.
        /// </summary>
        private bool skipAutoUnloadPreloader
        {
            get;
            set;
        }

		/// <summary>
		/// Cleared on every enter and set by FinishedLoadingContextsSignal. Both update coroutines
		/// wait on it.
		/// </summary>
		private bool isReadyToExit;

		/// <summary>
		/// For "quest" it stays false until FinishedPreLoadQuestSignal arrives. For any other scene
		/// ChangeScene sets it true at once.
		/// </summary>
		private bool isReadyToExitQuest;

		private string sceneToLoad;

		/// <summary>
		/// Starts true, so transitions wait on the UI context only after
		/// FinishedLoadingUIContextSignal has reported false.
		/// </summary>
		private bool isUIReady = true;

		public override void OnRegister()
		{
			enterSceneTransition.AddListener(OnEnterSceneTransition);
            enterABSceneTransitionSignal.AddListener(OnEnterSceneABTransition);
			finishedLoadingContexts.AddListener(OnExitSceneTransition);
			finishedLoadingUIContext.AddListener(OnFinishedLoadingUIContext);
			finishedPreloadQuest.AddListener(OnExitSceneTransitionQuest);
			loadPreloader.AddListener(OnLoadPreloader);
			unloadPreloader.AddListener(OnUnloadPreloader);
			view.changeSceneSignal.AddListener(ChangeScene);
			view.doneLoadingSceneSignal.AddListener(OnDoneLoadingScene);
			restLoadCover.AddListener(LoadingRest);
			restRemoveCover.AddListener(UnloadRest);
			loadCover.AddListener(LoadingBuff);
			removeCover.AddListener(RemoveBuff);
			view.Init();
		}

		/// <summary>
		/// Mirrors every AddListener in OnRegister so no handler outlives this mediator.
		/// </summary>
		public override void OnRemove()
		{
			enterSceneTransition.RemoveListener(OnEnterSceneTransition);
            enterABSceneTransitionSignal.RemoveListener(OnEnterSceneABTransition);
			finishedLoadingContexts.RemoveListener(OnExitSceneTransition);
			finishedLoadingUIContext.RemoveListener(OnFinishedLoadingUIContext);
			finishedPreloadQuest.RemoveListener(OnExitSceneTransitionQuest);
			loadPreloader.RemoveListener(OnLoadPreloader);
			unloadPreloader.RemoveListener(OnUnloadPreloader);
			view.changeSceneSignal.RemoveListener(ChangeScene);
			view.doneLoadingSceneSignal.RemoveListener(OnDoneLoadingScene);
			restLoadCover.RemoveListener(LoadingRest);
			restRemoveCover.RemoveListener(UnloadRest);
			loadCover.RemoveListener(LoadingBuff);
			removeCover.RemoveListener(RemoveBuff);
		}

		private void ChangeScene(string scene)
		{
			if (scene == "quest")
			{
				isReadyToExitQuest = false;
			}
			else
			{
				isReadyToExitQuest = true;
			}
			loadMainContextNew.Dispatch(scene);
			// Clears the flag set by OnEnterSceneABTransition, so it covers only that transition's
			// enter fade.
			view.useAssetBundles = false;
			StartCoroutine(UpdatePlayer());
		}

		private void OnLoadPreloader(string loaderMessage, PRELOADER_TYPE type)
		{
			view.OnLoadPreloader(loaderMessage, type);
		}

		private void OnUnloadPreloader()
		{
			view.OnUnloadPreloader();
		}

		private void OnEnterSceneTransition(string scene, bool skipAutoUnloadPreloader)
		{
			isReadyToExit = false;
            this.skipAutoUnloadPreloader = skipAutoUnloadPreloader;
			view.OnEnterSceneTransition(scene);
		}

		/// <summary>
		/// Same as OnEnterSceneTransition, but first marks the view as using asset bundles.
		/// </summary>
		private void OnEnterSceneABTransition(string scene, bool skipAutoUnloadPreloader)
		{
            view.useAssetBundles = true;
			isReadyToExit = false;
            this.skipAutoUnloadPreloader = skipAutoUnloadPreloader;
            view.OnEnterSceneTransition(scene);
		}

		private void OnExitSceneTransition()
		{
			isReadyToExit = true;
		}

		private void OnExitSceneTransitionQuest()
		{
			isReadyToExitQuest = true;
		}

		private void OnFinishedLoadingUIContext(bool isReady)
		{
			isUIReady = isReady;
		}

        private void OnDoneLoadingScene()
		{
			releaseButtonLockSignal.Dispatch();
			exitSceneTransition.Dispatch();
		}

		/// <summary>
		/// When connected, shows a part-screen preloader and runs WaitForNetworking to its end.
		/// When offline, updates a guest player locally, waits one frame and dispatches
		/// playerDataUpdated. It then waits on the same three flags before the fade out. Offline,
		/// player data is announced before the waits; online, after them.
		/// </summary>
		private IEnumerator UpdatePlayer()
		{
			if (networking.isConnected)
			{
				OnLoadPreloader("noText", PRELOADER_TYPE.PART_SCREEN);
				// Stopping by name only affects coroutines started by name, which is why
				// WaitForNetworking is started with a string.
				StopCoroutine("WaitForNetworking");
				yield return StartCoroutine("WaitForNetworking");
			}
			else
			{
				if (Networking.staticIsGuest)
				{
					networking.UpdateGuestPlayer(player);
				}
				yield return null;
				playerDataUpdated.Dispatch();
				while (!isReadyToExit)
				{
					yield return null;
				}
				while (!isReadyToExitQuest)
				{
					yield return null;
				}
				while (!isUIReady)
				{
					yield return null;
				}
                if (!skipAutoUnloadPreloader)
                {
                    OnUnloadPreloader();
                }
                view.OnExitSceneTransition();
			}
		}

		/// <summary>
		/// isBusy is set before the server request and cleared in OnUpdatePlayer, so the first loop
		/// lasts until that callback runs. Offline it is cleared at once and the loop is skipped.
		/// </summary>
		private IEnumerator WaitForNetworking()
		{
			if (networking.isConnected)
			{
				networking.isBusy = true;
				networking.UpdatePlayer(player, OnUpdatePlayer);
			}
			else
			{
				if (Networking.staticIsGuest)
				{
					networking.UpdateGuestPlayer(player);
				}
				networking.isBusy = false;
			}
			while (networking.isBusy)
			{
				yield return null;
			}
			while (!isReadyToExit)
			{
				yield return null;
			}
			while (!isReadyToExitQuest)
			{
				yield return null;
			}
			while (!isUIReady)
			{
				yield return null;
			}
			playerDataUpdated.Dispatch();
            if (!skipAutoUnloadPreloader)
            {
                OnUnloadPreloader();
            }
            view.OnExitSceneTransition();
		}

		/// <summary>
		/// Result and data are ignored, so any reply ends the wait.
		/// </summary>
		public void OnUpdatePlayer(string result, object data)
		{
			networking.isBusy = false;
		}

		/// <summary>
		/// Started by name; the rest cover appears 0.8 seconds after the signal.
		/// </summary>
		public void LoadingRest()
		{
			StartCoroutine("RestCover");
		}

		private IEnumerator RestCover()
		{
			yield return new WaitForSeconds(0.8f);
			view.OnLoadingRest();
		}

		public void UnloadRest()
		{
			view.OnUnloadRest();
		}

		public void LoadingBuff()
		{
			view.LoadingBuffer();
		}

		/// <summary>
		/// Removing the buffer cover uses the same fade out as the rest cover.
		/// </summary>
		public void RemoveBuff()
		{
			view.OnUnloadRest();
		}
	}
}
