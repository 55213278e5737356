/*
 * Shows a set of in-game ad pages. SetCurrentAds copies the incoming ads, moves any whole-screen
 * ad to the last slot and picks where clicking it leads. It then downloads each ad's banner by
 * URL, one after another, into numberOfPages, and reveals all pages once the last one arrives. A
 * timeout coroutine closes the view if downloads stall for 20 seconds. Clicks go through
 * OnClickAds, which dispatches the shop or quest signals, shows the small ads, or closes and
 * destroys the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace zalsario
{

	public class IngameAdsView : View 
	{
		public GameObject wholeScreenAd;
		public GameObject[] numberOfPages;	
	

		int adsCount;
		WINDOW_DESTINATION[] nextWindow;
		string[] imagesOfProductLink, backgroundWindowImageLink;
		string[] headers, description;
		public Texture wholeAdTexture;

		/// <summary>
		/// -1 means there is no whole-screen ad; SetCurrentAds records the last one it finds and
		/// later points this at the final array slot.
		/// </summary>
		int wholeScreenAdIndex = -1;

		public strange.extensions.signal.impl.Signal onClickExit =  new strange.extensions.signal.impl.Signal();
		public strange.extensions.signal.impl.Signal onStartAdsPage =  new strange.extensions.signal.impl.Signal();
		public strange.extensions.signal.impl.Signal onLoadShop =  new strange.extensions.signal.impl.Signal();
		public strange.extensions.signal.impl.Signal onLoadQuest =  new strange.extensions.signal.impl.Signal();
		public strange.extensions.signal.impl.Signal onDoneLoadingImage =  new strange.extensions.signal.impl.Signal();

		public Texture2D t;
		public UITexture ingameImageURL;

		public GameObject closeButton, cover;
		IngameAds[] currentAds;
		bool setWindowImages;
		int smallAdCount;
		bool changeWindowBackground;

		public IAssetBundleManager assetBundleManager;
		Object assetBundleGenericObject;
		/// <summary>
		/// Index into numberOfPages used by HandleOnAssetBundleLoaded; LoadAssetBundleAssets
		/// advances it after each bundle finishes.
		/// </summary>
		int current;

		/// <summary>
		/// Seconds counted frame by frame by CheckForTimeout; once it reaches 20 the view closes.
		/// </summary>
		float timeOut;

		/// <summary>
		/// Index of the banner being downloaded; DownloadAdBanners fills numberOfPages[counter] and
		/// then increments it to chain the next download.
		/// </summary>
		int counter;

		protected override void Start()
		{
			base.Start ();
			ingameImageURL.gameObject.SetActive(false);
			onStartAdsPage.Dispatch ();
		}

		// Update is called once per frame
		void Update () 
		{
		}

		public void OnClickCLoseBtn()
		{
			onClickExit.Dispatch ();

			// Listeners are notified first, while the view still exists; Unity removes the object
			// at the end of the frame.
			Destroy(this.gameObject);
		}

		private void SetPresentationOfPage(bool changeBackground)
		{
			// Caps adsCount so that loops indexing numberOfPages stay within its length; e.g. 5
			// ads with 3 pages gives adsCount 3.
			if (adsCount > numberOfPages.Length) {
				adsCount = numberOfPages.Length;
			}
		}

		public void SetPresentationOfWholeAdPageOffline()
		{
			wholeScreenAd.SetActive (true);
			// Used when asset bundles are off: the whole-screen texture is loaded from the
			// Resources path named by the ad.
			wholeScreenAd.GetComponentInChildren<UITexture> ().mainTexture = 
				(Texture)Resources.Load(currentAds [wholeScreenAdIndex].textureNameForWholeAd);
		}

		public void SetWholeAdTextureFromAssetBundle(){
			wholeScreenAd.SetActive (true);
			wholeScreenAd.GetComponentInChildren<UITexture> ().mainTexture = wholeAdTexture;
		}

		private void SetDescriptionTextToUILabel(Transform parentTransform, string parentToGetArray)
		{
			// Labels are matched to ads by child order, so the found parent needs at least
			// adsCount UILabel children.
			Transform parent = parentTransform.Find(parentToGetArray);
			UILabel[] currentLabel = parent.gameObject.GetComponentsInChildren<UILabel>();
			for(int x=0; x < adsCount; x++)
			{
				currentLabel[x].text = currentAds[x].description;
			}
		}

		private void SetHeaderTextToUILabel(Transform parentTransform, string parentToGetArray)
		{
			Transform parent = parentTransform.Find(parentToGetArray);
			UILabel[] currentLabel = parent.gameObject.GetComponentsInChildren<UILabel>();
			for(int x=0; x < adsCount; x++)
			{
				currentLabel[x].text = currentAds[x].header;
			}
		}

		private void SetProductImageToUISprite(Transform parentTransform, string parentToGetArray)
		{
			Transform parent = parentTransform.Find(parentToGetArray);
			UISprite[] currentSprite = parent.transform.gameObject.GetComponentsInChildren<UISprite>();
			for(int x=0; x < adsCount; x++)
			{
				currentSprite[x].spriteName = currentAds[x].productImage;
			}
		}

		private void SetBackWindowImageToUISprite(Transform parentTransform, string parentToGetArray)
		{
			Transform parent = parentTransform.Find(parentToGetArray);
			UISprite[] currentSprite = parent.transform.gameObject.GetComponentsInChildren<UISprite>();
			for(int x=0; x < adsCount; x++)
			{
				currentSprite[x].spriteName = currentAds[x].backgroundWindowImage;
			}
		}

		private void SetWindowDestination(Transform parentTransform, string parentToGetArray)
		{
			Transform parent = parentTransform.Find(parentToGetArray);
			AdsButton[] adsButton = parent.transform.gameObject.GetComponentsInChildren<AdsButton>();
			for(int x=0; x < adsCount; x++)
			{
				adsButton[x].nextWindow = currentAds[x].wd;
			}
		}
			
		public void OnClickAds(WINDOW_DESTINATION wd)
		{
			switch (wd)
			{
				case WINDOW_DESTINATION.QUEST:
					//unload current window
					//go to window quest
					onLoadQuest.Dispatch();
				break;

				case WINDOW_DESTINATION.SHOP:
					onLoadShop.Dispatch();
				break;
			// The whole-screen ad leads on to the small ads, so hiding the full-screen overlay
			// exposes the pages beneath it.
			case WINDOW_DESTINATION.SMALL_ADS:
					
				SetPresentationOfPage (changeWindowBackground);
				wholeScreenAd.SetActive (false);
				break;
			
			case WINDOW_DESTINATION.MAIN:
				OnClickCLoseBtn ();
				break;
			}
		}

		public void SetCurrentAds(IngameAds[] newAds, bool setWindowBG = false)
		{
			// With no ads there is nothing to show, so the view closes itself at once.
			if (newAds.Length == 0) {
				OnClickCLoseBtn ();
				return;
			}

			adsCount = newAds.Length;
			currentAds = new IngameAds[adsCount];
			changeWindowBackground = setWindowBG;

			for(int x=0; x< newAds.Length; x++)
			{
				// If several ads are whole-screen, wholeScreenAdIndex ends on the last of them;
				// only the other ads count toward smallAdCount.
				if (newAds [x].isWholeScreen) {
					wholeScreenAdIndex = x;

					currentAds [x] = new IngameAds (
						newAds [x].header,
						newAds [x].description,
						newAds [x].productImage,
						newAds [x].backgroundWindowImage,
						newAds [x].wd, 
						newAds [x].isWholeScreen,
						newAds [x].textureNameForWholeAd
					);
				} else {
					smallAdCount++;

					currentAds [x] =  new IngameAds (
						newAds [x].header,
						newAds [x].description,
						newAds [x].productImage,
						newAds [x].backgroundWindowImage,
						newAds [x].wd, 
						false,
						newAds [x].textureNameForWholeAd
					);
				}
			}
		
			Debug.Log (currentAds [0].textureNameForWholeAd);
			// Starts the chained banner downloads with ad 0; each finished download starts the
			// next one by index.
			StartCoroutine(DownloadAdBanners (currentAds [0].textureNameForWholeAd));

			if (wholeScreenAdIndex != -1) {
				//swap

				IngameAds ia = currentAds[wholeScreenAdIndex];
				// Puts the whole-screen ad last; e.g. with 3 ads and the whole-screen ad at 0,
				// entries 0 and 2 trade places and the index becomes 2.
				currentAds[wholeScreenAdIndex] = currentAds[currentAds.Length-1];
				currentAds[currentAds.Length-1] = ia;

				wholeScreenAdIndex = currentAds.Length - 1;
			}

			// A whole-screen ad leads on to the small ads when any exist; otherwise clicking it
			// closes the view. Both cases preload its texture.
			if (wholeScreenAdIndex != -1 && smallAdCount > 0) {
				currentAds [wholeScreenAdIndex].wd = WINDOW_DESTINATION.SMALL_ADS;
				PreLoadAssets ();	
			}else if (wholeScreenAdIndex != -1) {
				currentAds [wholeScreenAdIndex].wd = WINDOW_DESTINATION.MAIN;
				PreLoadAssets ();	
			} else if (smallAdCount > 0) {
				SetPresentationOfPage (setWindowBG);
			}
		}

		public void ClickWholeScreenAds()
		{
			OnClickAds (currentAds [wholeScreenAdIndex].wd);
		}

		public void PreLoadAssets(){
			assetBundleGenericObject = null;
			if(AssetBundleManager.useAssetBundles){
				StartCoroutine(LoadAssetBundleAssets());
			} else {
				SetPresentationOfWholeAdPageOffline();
			}
		}

		IEnumerator LoadAssetBundleAssets(){
			// Waits one frame before starting the loads.
			yield return null;
			MonoBehaviour mbRef = GetComponent<MonoBehaviour>();

			for(int x=0; x<adsCount; x++){
				string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(currentAds[x].textureNameForWholeAd);
				assetBundleGenericObject = null;
				assetBundleManager.LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, HandleOnAssetBundleLoaded);
				// The callback sets assetBundleGenericObject, so each bundle load begins only
				// after the previous one has reported back.
				while(assetBundleGenericObject == null){
					yield return null;
				}
				current++;
			}
		}

		public void CloseEachTabs()
		{
			// Closes the view when one page or none remains; otherwise it destroys the last page
			// and decrements adsCount, e.g. 3 pages become 2.
			if (adsCount <= 1) {
				OnClickCLoseBtn();
			} else {
				Destroy (numberOfPages [--adsCount].gameObject);
			}
		}

		private void HandleOnAssetBundleLoaded(object sender,  AssetBundleEventArgs e){
			// An empty bundle list is treated as a load failure and raised as an exception.
			if(e.assetBundles.Length == 0){
				throw new UnityException("could not load preload local asset bundle for ads/event banners");
			}

			string urlTextureAssetBundle = Utilities.FixLocalAssetBundleName(currentAds[wholeScreenAdIndex].textureNameForWholeAd);
			string urlAdTextureAssetName = Utilities.FixLocalAssetBundleAssetName("IngameAds/0_Launch_ad-frame");

			Texture t = 
				(Texture)assetBundleManager.LoadAssetBundleAsset(urlTextureAssetBundle, urlAdTextureAssetName ,typeof(Texture));
		
			// Setting this to a non-null value releases the wait loop in LoadAssetBundleAssets.
			assetBundleGenericObject = e.assetBundles[0];

			numberOfPages[current].GetComponent<UITexture>().mainTexture = t;
			SetWholeAdTextureFromAssetBundle();
		}

		IEnumerator CheckForTimeout(){
			while(gameObject.activeSelf){
				timeOut+=Time.deltaTime;
				// Once 20 seconds of frame time have accumulated, the download is abandoned and
				// the view closed.
				if(timeOut >= 20.0f){
					Debug.LogWarning("taking too long to load event banner...skipping event page");
					StopCoroutine("DownloadAdBanners");
						OnClickCLoseBtn();

					yield break;
				}
				yield return 0;
			}
		}

        internal IEnumerator DownloadAdBanners(string url)
		{
			StartCoroutine("CheckForTimeout");
		    WWW loader = new WWW(url);
			
			yield return loader;
		    if (loader.error == null) {
				// The view may have been destroyed during the download, for example by the
				// timeout; Unity's overloaded null check skips the UI updates in that case.
				if(this != null)
				{	
					t = new Texture2D(loader.texture.width, loader.texture.height);
					t = loader.texture;
					ingameImageURL.gameObject.SetActive(true);

					numberOfPages[counter].GetComponent<UITexture>().mainTexture = t;
					// Each page stays hidden until every banner has arrived.
					numberOfPages[counter].SetActive(false);
					// When the last banner lands (counter+1 reaches adsCount), all pages are shown
					// with their click destinations and the cover is removed.
					if(counter+1 >= adsCount)
					{
						for(int x=0; x<adsCount; x++)
						{
							numberOfPages [x].SetActive(true);
							numberOfPages[x].GetComponentInChildren<AdsButton>().nextWindow = currentAds[x].wd;
						}
						onDoneLoadingImage.Dispatch();
						cover.SetActive(false);
					}
				}
		    }
		    else 
		    {
				Debug.Log ("NO PICTURE");
					OnClickCLoseBtn ();
		    }

			// Stops the timeout for this download; the next chained download starts its own.
			StopCoroutine("CheckForTimeout");
			counter++;
			// E.g. with adsCount 3, downloads run for counter 0, 1 and 2 and stop once it reaches
			// 3.
			if (counter < adsCount) {
				StartCoroutine (DownloadAdBanners (currentAds [counter].textureNameForWholeAd));
			}

		}
		
	}
}
