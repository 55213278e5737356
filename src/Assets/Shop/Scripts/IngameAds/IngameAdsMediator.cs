/*
 * Connects IngameAdsView to the rest of the app through StrangeIoC signals. When the view starts,
 * the mediator shows a part-screen preloader and passes in the ads held by IIngameAdsManager. It
 * removes the preloader once the view reports that its banner images are loaded. A click that
 * leads to the shop or a quest starts a scene transition, dispatches the end-of-ads signal that
 * also destroys main, and destroys the view. Closing the view only dispatches the exit signal,
 * because the view destroys itself.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.SceneManagement;

namespace zalsario 
{
	public class IngameAdsMediator : Mediator
	{	
		[Inject]
		public IngameAdsView view { get; set; }

		[Inject]
		public IIngameAdsManager adsManager	{ get; set; }

		[Inject]
		public OnEndIngameAdsSignal exitAdsSignal{ get; set; }

		[Inject]
		public OnEndIngameAdsSignalDestroyMain exitAdsSignalAndDestroyMain{ get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition	{ get; set; }

		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }

		[Inject]
		public LoadPreloaderSignal preLoaderSignal{ get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreLoaderSignal{ get; set; }

		[Inject]
		public IUnibillConfig unibill{ get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		// Use this for initialization
		void Start () 
		{
		}

		// Update is called once per frame
		void Update () 
		{			
		}

		/// <summary>
		/// The listeners added here must match those removed in OnRemove, so that a destroyed view
		/// keeps no handlers.
		/// </summary>
		public override void OnRegister ()
		{ 
			view.onClickExit.AddListener(ExitIngameAds);
			view.onStartAdsPage.AddListener(OnStartAdsPage);
			view.onLoadShop.AddListener(OnLoadShop);
			view.onLoadQuest.AddListener(OnLoadQuest);

			// The view needs this manager for its asset-bundle path in LoadAssetBundleAssets. It
			// is assigned here because the view itself is not injected with it.
			view.assetBundleManager = assetBundleManager;
			view.onDoneLoadingImage.AddListener(DoneStreamingImage);

		}

		public override void OnRemove ()
		{
			view.onClickExit.RemoveListener(ExitIngameAds);
			view.onStartAdsPage.RemoveListener(OnStartAdsPage);
			view.onLoadShop.RemoveListener(OnLoadShop);
			view.onLoadQuest.RemoveListener(OnLoadQuest);
			view.onDoneLoadingImage.RemoveListener(DoneStreamingImage);
		}

		private void ExitIngameAds()
		{
			exitAdsSignal.Dispatch();
		}

		private void OnStartAdsPage()
		{
			// This preloader stays up until DoneStreamingImage runs after the view has loaded its
			// last banner.
			preLoaderSignal.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
			view.SetCurrentAds(adsManager.GetCurrentAds());
		}

		private void OnLoadShop()
		{
			// The transition is requested before the view is destroyed. Unlike the quest path, no
			// preloader is shown first.
			enterSceneTransition.Dispatch("shop",false);
			exitAdsSignalAndDestroyMain.Dispatch();
			GameObject.Destroy(view.gameObject);
		}

		private void OnLoadQuest()
		{
			// The quest path shows the same part-screen preloader before the scene transition.
			// Nothing in this class unloads it after that.
			preLoaderSignal.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
			enterSceneTransition.Dispatch("quest",false);
			exitAdsSignalAndDestroyMain.Dispatch();
			GameObject.Destroy(view.gameObject);
		}

		private void DoneStreamingImage()
		{
			unloadPreLoaderSignal.Dispatch();
		}
	}
}
