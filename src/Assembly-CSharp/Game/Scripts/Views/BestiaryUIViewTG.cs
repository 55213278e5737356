/*
 * Builds a bestiary screen that splits critter entries into three tabs by star rating, then loads
 * a critter model into each entry one at a time. The init coroutine sorts every lookup entry by
 * typeStarRating, fills one grid per tab, starts the sequential model load at index zero and opens
 * the first tab. LoadCritterGOs and OnInstantiatedCritterGO step through critterItems using
 * critterGOLoadIndex, loading either from asset bundles through an event or from Resources, and
 * dispatch unloadPreloader once the index passes the end. Tab clicks set activeTab and dispatch
 * signals, and the Show methods then reveal the matching scroll system.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace zalsario
{
	public class BestiaryUIViewTG : View
	{
		private ICritter critter;

		internal Signal<BestiaryCritterItem> clickPic = new Signal<BestiaryCritterItem>();
		internal Signal updateNotifSignal = new Signal();

		[SerializeField]
		private AudioSource audioSource;
		[SerializeField]
		private UISprite cover;
		private float pressTimeProfile;
		private float pressTreshold = 0.3f;
		private bool isPressed;

		public GameObject[] tabButtons;
		public GameObject[] tabCovers;
		public GameObject[] grids;
		public GameObject[] scrollSystems;
		public UIDraggableCamera[] uiDragCameras;

		/// <summary>
		/// It starts at -1 so that the first OnClick3StarAndBelow call from init gets past its
		/// same-tab guard.
		/// </summary>
		[System.NonSerialized]
		public int activeTab = -1;

		internal Signal onClickBack = new Signal();

		internal Signal click3StarAndBelowTabSignal = new Signal();
		internal Signal click4StarTabSignal = new Signal();
		internal Signal click5StarTabSignal = new Signal();

		private List<ICritterTypeLookup> critterList3StarAndBelow = new List<ICritterTypeLookup>();
		private List<ICritterTypeLookup> critterList4Star = new List<ICritterTypeLookup>();
		private List<ICritterTypeLookup> critterList5Star = new List<ICritterTypeLookup>();
		private List<BestiaryCritterItem> critterItems = new List<BestiaryCritterItem>();

		internal Signal loadGFXAssetSignal = new Signal();

		/// <summary>
		/// This is the index into critterItems of the entry whose model is loading, and it is
		/// incremented after each model is placed.
		/// </summary>
		private int critterGOLoadIndex;

		private GameObject tempCritterABGO;

		public GameObject critterItemGO;

		[Inject]
		public IAssetBundleManager assetBundleManager{ get; set; }

		[Inject]
		public IPlayer player{ get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition{ get; set; }

		[Inject]
		public IGameSettingsModel gameSettings{ get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreloader{ get; set; }

		internal IEnumerator init ()
		{
			// Yields one frame first, so the grids are filled on the frame after the coroutine
			// starts.
			yield return null;

			// fill in the critters

			IPlayer tempPlayer = new Player();
			var critterRef = CritterLookup.CritterReference ();

			foreach (var kv in critterRef) {
				ICritterTypeLookup critterLookup = kv.Value;
				
				// Ratings of 3 or below share the first tab, and ratings above 5 go into no list,
				// so they get no entry.
				if (critterLookup.typeStarRating <= 3) {
					critterList3StarAndBelow.Add (critterLookup);
				} else if (critterLookup.typeStarRating == 4) {
					critterList4Star.Add (critterLookup);
				} else if (critterLookup.typeStarRating == 5) {
					critterList5Star.Add (critterLookup);
				}
                
			}

			// The grid, list and drag camera at the same index belong to one tab, so grids and
			// uiDragCameras need at least three elements.
			FillCritterGrid(grids[0], critterList3StarAndBelow, uiDragCameras[0]);
			FillCritterGrid(grids[1], critterList4Star, uiDragCameras[1]);
			FillCritterGrid(grids[2], critterList5Star, uiDragCameras[2]);

			// The load walks critterItems in the order the grids were filled: all first-tab
			// entries, then the second tab's, then the third's.
			critterGOLoadIndex = 0;
			LoadCritterGOs ();

			// Because activeTab is still -1, this opens the first tab and dispatches its signal.
			OnClick3StarAndBelow ();
		}

		/// <summary>
		/// Creates one entry per lookup, parents it under the grid and appends it to critterItems
		/// in list order. An entry whose type is absent from player.critterCollection is locked and
		/// shows "?" as its name.
		/// </summary>
		private void FillCritterGrid(GameObject gridObject, List<ICritterTypeLookup> critterList, UIDraggableCamera dragCamera) {
			UIGrid gridCritters = gridObject.GetComponent<UIGrid>();
			for (int i = 0; i < critterList.Count; ++i) {
				// instantiate the instance of the object
				GameObject instantiatedInstanceGO = Instantiate (critterItemGO);
				BestiaryCritterItem bestiaryCritterItem = instantiatedInstanceGO.GetComponent<BestiaryCritterItem> ();

				ICritterTypeLookup tempCritter = critterList [i];

				bestiaryCritterItem.InitCritterItem (BUTTON_TYPE.CRITTER, 
					this, 
					tempCritter.type,
					dragCamera);

				instantiatedInstanceGO.transform.parent = gridCritters.transform;
				instantiatedInstanceGO.transform.localScale = Vector3.one;
				// The x value of i is only provisional; Reposition at the end lays out the grid's
				// children.
				instantiatedInstanceGO.transform.localPosition = new Vector3 ((float)i, 0.0f, 0.0f);
				critterItems.Add (bestiaryCritterItem);

				// Array.IndexOf returns -1 when the type is not in the player's collection.
				if (System.Array.IndexOf (player.critterCollection, bestiaryCritterItem.critterItemType) < 0) {
					bestiaryCritterItem.isLocked = true;
					bestiaryCritterItem.critterName.text = "?";
				}
			}

			gridCritters.Reposition ();
		}
			
		/// <summary>
		/// Loads the model for the entry at critterGOLoadIndex. OnInstantiatedCritterGO advances
		/// the index and calls back here, so the entries load one after another. For example, with
		/// 3 entries it loads indexes 0, 1 and 2, then sees 3 &gt;= 3 and dispatches
		/// unloadPreloader. With no entries it dispatches at once.
		/// </summary>
		private void LoadCritterGOs ()
		{
			if (critterGOLoadIndex >= critterItems.Count) {
				unloadPreloader.Dispatch ();
				return;
			}

			var critterItem = critterItems [critterGOLoadIndex];

			var tempCritterLookup = CritterLookup.CritterReference (critterItem.critterItemType);

			if (AssetBundleManager.useAssetBundles) {
				// Subscribes before requesting the load, and the handler unsubscribes itself, so
				// each request is answered by one callback.
				assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;
				assetBundleManager.LoadAssetBundleCritter (tempCritterLookup, this);
			} else {
				// Without asset bundles, loading and placement are synchronous, so the whole chain
				// runs inside this call, one nested call per entry.
				tempCritterABGO = Instantiate (Resources.Load (tempCritterLookup.urlGameObject)) as GameObject;
				OnInstantiatedCritterGO ();
			}
		}

		/// <summary>
		/// Makes sure the graphics-done handler is attached only for the first model loaded from an
		/// asset bundle.
		/// </summary>
		private bool loadMeOnce = false;

		private void HandleOnAssetBundleAssetLoaded (object sender, AssetBundleGOEventArgs abgea)
		{
			assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;

			// Unity's overloaded == treats a destroyed view as null, so a callback that arrives
			// after destruction does nothing.
			if (this == null) {
				return;
			} else {
				// With null event args no model is instantiated and the index does not advance, so
				// the chain stops here.
				if (abgea != null) {
					tempCritterABGO = Instantiate (abgea.GO) as GameObject;

					OnInstantiatedCritterGO ();

					if (!loadMeOnce) {
						tempCritterABGO.GetComponent<CritterGOView> ().onDoneLoadingAssets += HandleOnAssetBundleAssetLoadedForGFX;
						loadMeOnce = true;
					}
				}
			}
		}

		private void HandleOnAssetBundleAssetLoadedForGFX ()
		{
			tempCritterABGO.GetComponent<CritterGOView> ().onDoneLoadingAssets -= HandleOnAssetBundleAssetLoadedForGFX;
			loadGFXAssetSignal.Dispatch ();
		}

		/// <summary>
		/// Puts the newly instantiated model under the current entry's critterTransformParent,
		/// moves it to the "ui" layer with sprite order 10, and colours it black when the entry is
		/// locked. It then advances to the next entry.
		/// </summary>
		private void OnInstantiatedCritterGO ()
		{
			var bestiaryCritterItem = critterItems [critterGOLoadIndex];
			
			tempCritterABGO.transform.parent = bestiaryCritterItem.critterTransformParent.transform;
			tempCritterABGO.transform.localPosition = Vector3.zero;
			tempCritterABGO.transform.localScale = Vector3.one;
			if (bestiaryCritterItem.critterItemType.Equals("Nirvam")) {
				// Two types get a parent scale with a negative x; Nirvam's parent is also moved to
				// x = -20.
				tempCritterABGO.transform.parent.localPosition = new Vector3(-20f, tempCritterABGO.transform.parent.localPosition.y, tempCritterABGO.transform.parent.localPosition.z);
				tempCritterABGO.transform.parent.localScale = new Vector3(-43f, 43, 1);
			}
			else if (bestiaryCritterItem.critterItemType.Equals("Talas"))
			{
				tempCritterABGO.transform.parent.localScale = new Vector3(-45f, 45, 1);
			}

			Utilities.ChangeLayersRecursively (tempCritterABGO, "ui");
			Utilities.ChangeSpriteOrderInLayerRecursively (tempCritterABGO, 10);

			if (bestiaryCritterItem.isLocked) {
				Utilities.ChangeGameObjectColor (tempCritterABGO, Color.black);
			}

			critterGOLoadIndex++;
			LoadCritterGOs ();
		}

		internal void OnUpdateGameSettings (IGameSettingsModel gameSettings)
		{
			// Volume is always applied, while musicOn only switches the audio object on or off.
			audioSource.volume = gameSettings.bgmVolume;
			if (gameSettings.musicOn) {
				audioSource.gameObject.SetActive (true);
			} else {
				audioSource.gameObject.SetActive (false);
			}
		}

		internal void OnHighlightButton (string button)
		{

		}

		private void HideCover ()
		{
			// Drops the cover's depth before deactivating it; ShowCover reactivates the cover
			// first and then raises its depth to 5.
			cover.depth = -2;
			NGUITools.SetActive (cover.gameObject, false);
		}

		private void ShowCover ()
		{
			NGUITools.SetActive (cover.gameObject, true);
			cover.depth = 5;
		}

		public void OnClickPicture ()
		{
			if (!gameSettings.isTutorialFinished)
			{
				return;
			}
		}

		public void OnRemoveCover ()
		{
			HideCover ();
		}

		/// <summary>
		/// Sets the sprite on the first child's UISprite: 5 stars and 4 stars each have their own
		/// sprite, and any other count uses the common one.
		/// </summary>
		private void SetProfileFrame (UISprite go, int starCount)
		{
			switch (starCount) {
			case 5:
				go.transform.GetChild (0).GetComponentInChildren<UISprite> ().spriteName = "bav_rare";
				break;
			case 4:
				go.transform.GetChild (0).GetComponentInChildren<UISprite> ().spriteName = "bav_uncom";
				break;
			default:
				go.transform.GetChild (0).GetComponentInChildren<UISprite> ().spriteName = "bav_com";
				break;
			}
		}

		public void PressShowCritter ()
		{
			isPressed = true;
		}

		public void CritterProfileRelease ()
		{
			// Releasing resets the press timer as well as the pressed flag.
			pressTimeProfile = 0.0f;
			isPressed = false;
		}

		public void OnClickBack ()
		{
			onClickBack.Dispatch ();
		}

		public void OnClick3StarAndBelow ()
		{
			// Clicking the tab that is already active does nothing, so its signal is not
			// dispatched twice.
			if (activeTab == 0) {
				return;
			}

			activeTab = 0;
			DisableTabButtonCover (activeTab);
			click3StarAndBelowTabSignal.Dispatch ();
		}

		public void OnClick4Star ()
		{
			if (activeTab == 1) {
				return;
			}

			activeTab = 1;
			DisableTabButtonCover (activeTab);

			NGUITools.SetActive(tabCovers[0], true);
			NGUITools.SetActive(tabCovers[1], false);
			NGUITools.SetActive(tabCovers[2], true);

			click4StarTabSignal.Dispatch ();
		}

		public void OnClick5Star ()
		{
			if (activeTab == 2) {
				return;
			}

			activeTab = 2;
			DisableTabButtonCover (activeTab);
			click5StarTabSignal.Dispatch ();
		}

		/// <summary>
		/// Hides the selected tab's cover and shows every other one; for example, index 1 with
		/// three covers leaves covers 0 and 2 active.
		/// </summary>
		private void DisableTabButtonCover(int index) {
			for (int i = 0; i < tabCovers.Length; ++i) {
				if (i == index) {
					NGUITools.SetActive(tabCovers[i], false);
				} else {
					NGUITools.SetActive(tabCovers[i], true);
				}
			}
		}

		/// <summary>
		/// Loops up to grids.Length but toggles scrollSystems, so scrollSystems needs at least as
		/// many elements as grids. Only the scroll system at index stays active.
		/// </summary>
		private void EnableGrid(int index) {
			for (int i = 0; i < grids.Length; ++i) {
				if (i == index) {
					NGUITools.SetActive (scrollSystems[i], true);
				} else {
					NGUITools.SetActive (scrollSystems[i], false);
				}
			}
		}

		public void Show3StarBelowCritters ()
		{
			// Each Show method uses activeTab rather than a fixed index, so it displays whichever
			// tab was last selected.
			EnableGrid (activeTab);
		}

		public void Show4StarCritters ()
		{
			EnableGrid (activeTab);
		}

		public void Show5StarCritters ()
		{
			EnableGrid (activeTab);
		}

		/// <summary>
		/// Ignored until the tutorial is finished. After that it plays the button sound and
		/// dispatches clickPic only for unlocked entries; locked ones are just logged.
		/// </summary>
		public void ClickCritter (BestiaryCritterItem currentCritterItem)
		{
			if (!gameSettings.isTutorialFinished)
			{
				return;
			}

			SoundMediator.soundEffectSingleton.Dispatch (SOUND_TYPES.BUTTON);

			if (currentCritterItem.isLocked) {
				Debug.Log("critter type clicked: " + currentCritterItem.critterItemType + " but is locked");
			} else {
				Debug.Log ("critter type clicked: " + currentCritterItem.critterItemType);
				clickPic.Dispatch(currentCritterItem);
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}
	}
}
