/*
 * Hub screen view. It loads and shows the player's critter, animates the hub buttons, and turns
 * clicks into signals that its mediator handles. Most clicks play a button tween, and the
 * OnFinish*Tween handlers dispatch only while viewDisabled is false. DisableView, a pending
 * subscription check or an open registration popup therefore blocks navigation. Under
 * CORPORATE_SETTINGS.LANTEVIA, clicks on camp, quest, shop and storage may first need a
 * subscription verification, whose callback clears viewDisabled and dispatches. After the critter
 * appears, the same setting triggers a server time fetch that decides whether to show the daily
 * reward popup.
 */
using strange;
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using System;

using strange.extensions.signal;
using strange.extensions.signal.impl;

using strange.extensions.mediation;
using strange.extensions.mediation.impl;

using System.Collections.Generic;

namespace zalsario
{
	///<summary>
	///Main Mediated View for the Level.
	///</summary>
	public class StartLevelPanelView : View
	{
		/// <summary>
		/// These are the outgoing signals. The mediator listens to them, and this view only
		/// dispatches them.
		/// </summary>
		internal	Signal		clickCampSignal = new Signal();
		internal	Signal		startQuestBtnSignal = new Signal();
		internal	Signal		clickShrineBtnSignal = new Signal();
		internal	Signal		clickPVPBtnSignal = new Signal();
		internal	Signal		finishedInit = new Signal ();
		internal	Signal		clickStorageSignal = new Signal();
		internal	Signal		clickShopSignal = new Signal();
		internal	Signal		clickSettingsSignal = new Signal();

		internal Signal clickPanda = new Signal();

		internal Signal onFinishInit = new Signal();

		[SerializeField]
		private string playerName;

		[SerializeField]
		private AudioSource audioSource;

		[SerializeField]
		private UISprite cover;

		[SerializeField]
		private GameObject campButton;

		[SerializeField]
		private GameObject questButton;

		[SerializeField]
		private GameObject shrineButton;

		[SerializeField]
		private GameObject pvpButton;

		[SerializeField]
		private GameObject arenaButton;

		[SerializeField]
		private GameObject settingsButton;

		[SerializeField]
		private GameObject shopButton;

		[SerializeField]
		private GameObject storageButton;

        [SerializeField]
        private GameObject trainingArrow;

        [SerializeField]
        private GameObject shrineArrow;

        [SerializeField]
        private GameObject questArrow;

        public GameObject tutorialCover;

		[SerializeField]
		private GameObject coverForIntro;

		private GameObject critterins;

		public GameObject critterparent;
		public GameObject settingsins;
		private GameObject settingsparent;

		public GameObject mascot;

		/// <summary>
		/// The field is static, so its value outlives any one panel instance. When init finds it
		/// set, it replaces this panel's own child named bg.
		/// </summary>
		private static GameObject bg;
		/// <summary>
		/// While this is true, every OnFinish*Tween handler returns without dispatching.
		/// DisableView sets it, and so does a pending subscription check or the registration popup.
		/// EnableView, the *FinishVerification callbacks and OnInstantiatedCritterGO clear it.
		/// </summary>
		private bool viewDisabled { get; set; }

		internal Signal lockCommonButton = new Signal();

		/// <summary>
		/// The bool sent with each popup request is always false in this class.
		/// </summary>
		internal Signal<POPUP_TYPE,bool> loadPopUpSignal = new Signal<POPUP_TYPE, bool>();

		[Inject]
		public IQuestManager qm { get; set; }

		[Inject]
		public SoundEffectSignal soundEffect { get; set; }

		[Inject]
		public IAssetBundleManager assetBundleManager {get;set;}

		[Inject]
		public IPlayer player { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public LoadPreloaderSignal loadPreloaderSignal { get; set; }

		[Inject]
		public ITutorial tutorial { get; set; }

		public static IEnumerator LoadBG(IAssetBundleManager assetBundleManager)
		{
			yield return null;
		}

		/// <summary>
		/// These are anchor transforms. Awake moves btnGroup1 and btnGroup2 onto the _2 anchors for
		/// corporate settings outside the ones it lists.
		/// </summary>
		[SerializeField]

		Transform btnGroup1SwitchRef_1;

		[SerializeField]

		Transform btnGroup2SwitchRef_1;

		[SerializeField]

		Transform btnGroup1SwitchRef_2;

		[SerializeField]

		Transform btnGroup2SwitchRef_2;

		[SerializeField]

		Transform btnGroup1;

		[SerializeField]

		Transform btnGroup2;

		/// <summary>
		/// The method expects injection to be done and critterType to be known to CritterLookup. It
		/// swaps in the shared bg if one exists, hides the highlight cover, then gets the critter.
		/// In the bundle path this view is passed to the asset bundle manager and the critter
		/// arrives later. In the Resources path the critter is loaded synchronously. Both paths
		/// finish in OnInstantiatedCritterGO.
		/// </summary>
		internal void init(string critterType)
		{
			if (bg != null) {
				// The result of FindInChildren is used directly, so a child named bg must exist
				// whenever the static bg is set.
				GameObject bgToDestroy = Utilities.FindInChildren (this.transform, "bg").gameObject;
				Destroy (bgToDestroy);
				bg.transform.parent = this.transform;
			}

			NGUITools.SetActive (cover.gameObject, false);

			ICritterTypeLookup critterTypeLookupType = CritterLookup.CritterReference (critterType);

			if (AssetBundleManager.useAssetBundles) {
				assetBundleManager.LoadAssetBundleCritter (critterTypeLookupType, this);
			} else {
				critterins = Instantiate (Resources.Load (critterTypeLookupType.urlGameObject)) as GameObject;
				OnInstantiatedCritterGO ();
			}
		}

		/// <summary>
		/// Runs the daily reward check. If no LAST_LOGIN is saved, the popup shows only when the
		/// tutorial is finished. Otherwise it shows once at least a full day has passed since
		/// LAST_LOGIN: for example, 23.5 hours gives TotalDays of about 0.98 and no popup, while 25
		/// hours shows it. IS_DAILY_CLAIMED is reset to 0 each time the popup is dispatched. This
		/// method does not write LAST_LOGIN.
		/// </summary>
		private void OnGetServerTime(string serverTime)
		{
			Debug.Log ("ON GET SERVER TIME");
			DateTime serverDate = DateTime.Parse (serverTime);

			if (!PlayerPrefs.HasKey ("LAST_LOGIN")) {

				if (gameSettings.isTutorialFinished) {
					Debug.Log ("FIRST DAILY REWARD!");

					loadPopUpSignal.Dispatch (POPUP_TYPE.DAILY_REWARD, false);
					PlayerPrefs.SetInt ("IS_DAILY_CLAIMED", 0);
				}
			} else {
				DateTime lastLoginDate = DateTime.Parse (PlayerPrefs.GetString ("LAST_LOGIN"));

				TimeSpan ts = serverDate - lastLoginDate;

				if (ts.TotalDays >= 1) {
					PlayerPrefs.SetInt ("IS_DAILY_CLAIMED", 0);
					loadPopUpSignal.Dispatch (POPUP_TYPE.DAILY_REWARD, false);
				}
				else {
					Debug.Log ("============");
					Debug.Log ("NOT YET ELIGIBLE FOR DAILY REWARD: LAST LOGIN-" + PlayerPrefs.GetString ("LAST_LOGIN") + " SERVER TIME-" + serverTime);
					Debug.Log ("============");
				}
			}

			// The handler unsubscribes itself, so each subscription gives one check. Removing it
			// with a new delegate instance works because delegate equality compares the target and
			// the method.
			LanteviaPluginView.Instance.OnServerTime -= new LanteviaPluginView.OnGetServerTime	(OnGetServerTime);		
		}

		/// <summary>
		/// this == null uses Unity's overloaded equality, which is true once this view has been
		/// destroyed. A bundle that finishes loading after the hub is gone is therefore ignored.
		/// Null event args throw instead of leaving the critter slot empty.
		/// </summary>
		internal void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs  abgea)
		{
			if (this == null) {
				return;
			}

			if (abgea != null) {
				critterins = GameObject.Instantiate (abgea.GO) as GameObject;

				OnInstantiatedCritterGO ();
			} else {
				throw new UnityException("hub: can't load critter display");
			}
		}

		internal void OnInstantiatedCritterGO()
		{
			// The server time subscription happens only after the tutorial ends, judged by either
			// the settings flag or the tutorial status. OnGetServerTime then runs when the time
			// arrives.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				if (gameSettings.isTutorialFinished || tutorial.tutorialStatus == TUTORIAL_STATUS.END) {
					LanteviaPluginView.Instance.OnServerTime += new LanteviaPluginView.OnGetServerTime	(OnGetServerTime);
					LanteviaPluginView.Instance.FetchServerTime ();
				}
			}

			// The critter is placed at critterparent's origin at unit scale.
			// ChangeLayersRecursively then puts the critter and its children on the
			// battlecritterleft layer.
			critterins.transform.parent = this.critterparent.transform;
			critterins.transform.localScale = Vector3.one;
			critterins.transform.localPosition = Vector3.zero;
			Utilities.ChangeLayersRecursively(critterins, "battlecritterleft");

			// Clearing viewDisabled here lets the button tween handlers dispatch once the critter
			// is shown.
			this.viewDisabled = false;
		}

		internal void RunAchievements()
		{
			this.onFinishInit.Dispatch();
		}

		public void DisableCritter()
		{
			// The null check covers calls made before the critter has been instantiated.
			if (critterins != null)
				critterins.SetActive (false);

		}

		public void EnableCritter()
		{
			if (critterins != null)
				critterins.SetActive (true);
		}

		internal void RemoveCoverForIntro()
		{
			NGUITools.SetActive (coverForIntro, false);
		}

		/// <summary>
		/// This only plays the sound and restarts the spin. The settings panel opens in
		/// OnFinishSettingsTween. Unlike shop, storage, camp and quest, it neither dispatches
		/// lockCommonButton nor checks subscription.
		/// </summary>
		public void OnClickSettings()
		{
			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);
			TweenRotation tweenRotationComponent = settingsButton.GetComponent<TweenRotation> ();
			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.PlayForward ();
		}

		public void OnFinishSettingsTween()
		{
			if (this.viewDisabled)
				return;

			// The settings prefab is instantiated as a sibling of this panel, under the same
			// parent, before the mediator is told.
			this.settingsparent = GameObject.Instantiate(this.settingsins) as GameObject;
			this.settingsparent.transform.parent = this.transform.parent;
			this.clickSettingsSignal.Dispatch ();
		}

		/// <summary>
		/// This gate is shared by shop, storage, camp and quest. The click goes straight through if
		/// the corporate setting is not CORPORATE_SETTINGS.LANTEVIA, the tutorial is unfinished, or
		/// the plugin is disabled. It also goes through when questProgress[0][4] is 0 or 1. A user
		/// who is registered and subscribed waits for VerifySubscriptionStatus to call back. Anyone
		/// else gets the registration popup. player.questProgress[0] must have at least five
		/// entries for this check.
		/// </summary>
		public void OnClickShop()
		{
			lockCommonButton.Dispatch ();
		
			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);
			TweenRotation tweenRotationComponent = shopButton.GetComponent<TweenRotation> ();
			Dictionary<string,object> dic = new Dictionary<string, object>();

			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.PlayForward ();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				if (!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled)) {
					OnShopFinishVerification ();
				} else {
					Debug.Log ("PLAYER PROGRESS: " + player.questProgress [0] [4]);
					if (player.questProgress [0] [4] == 0 || player.questProgress [0] [4] == 1) {
						OnShopFinishVerification ();
					} else if (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered () && LanteviaPluginView.Instance.isSubscribed ()) {
						// Setting viewDisabled before verification makes OnFinishShopTween return
						// early until the callback clears the flag.
						this.viewDisabled = true;
						LanteviaPluginView.Instance.OnVerifyStatus += new LanteviaPluginView.OnVerifySubscriptionStatus (OnShopFinishVerification);
						LanteviaPluginView.Instance.VerifySubscriptionStatus ();
					}	else {
						this.viewDisabled = true;
						// viewDisabled stays true after the popup. Only EnableView or a
						// verification callback clears it.
						loadPopUpSignal.Dispatch (POPUP_TYPE.REGISTRATION, false);
					}
				}
			} else {
				OnShopFinishVerification();
			}
		}

		/// <summary>
		/// This is both the verification callback and the direct path. It clears viewDisabled,
		/// dispatches through OnFinishShopTween, then removes itself from OnVerifyStatus. Removing
		/// a handler that was never added has no effect, so the direct path works the same way.
		/// </summary>
		private void OnShopFinishVerification()
		{
			this.viewDisabled = false;
			OnFinishShopTween();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				LanteviaPluginView.Instance.OnVerifyStatus -= new LanteviaPluginView.OnVerifySubscriptionStatus (OnShopFinishVerification);
			}
		}

		private void SetInit ()
		{
			this.enabled = true;
		}

		/// <summary>
		/// Sets timeScale to 0 while the game is hidden and to 1 when it is shown again.
		/// </summary>
		private void OnHideUnity(bool isGameShown)
		{
			if (!isGameShown) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}

		public void OnFinishShopTween()
		{
			if (this.viewDisabled)
				return;

			clickShopSignal.Dispatch();
		}

		/// <summary>
		/// Same gate as OnClickShop, ending in OnStorageFinishVerification.
		/// </summary>
		public void OnClickStorage()
		{
			lockCommonButton.Dispatch ();

			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);
			TweenRotation tweenRotationComponent = storageButton.GetComponent<TweenRotation> ();

			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.PlayForward ();


			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				if (!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled)) {
					OnStorageFinishVerification ();
				} else {
					Debug.Log ("PLAYER PROGRESS: " + player.questProgress [0] [4]);
					if (player.questProgress [0] [4] == 0 || player.questProgress [0] [4] == 1) {
						OnStorageFinishVerification ();
					} else if (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered () && LanteviaPluginView.Instance.isSubscribed ()) {
						this.viewDisabled = true;
						LanteviaPluginView.Instance.OnVerifyStatus += new LanteviaPluginView.OnVerifySubscriptionStatus (OnStorageFinishVerification);
						LanteviaPluginView.Instance.VerifySubscriptionStatus ();
					} else {
						this.viewDisabled = true;
						loadPopUpSignal.Dispatch (POPUP_TYPE.REGISTRATION, false);
					}
				}
			} else {
				OnStorageFinishVerification();
			}
		}

		private void OnStorageFinishVerification()
		{
			this.viewDisabled = false;
			OnFinishStorageTween();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				LanteviaPluginView.Instance.OnVerifyStatus -= new LanteviaPluginView.OnVerifySubscriptionStatus (OnStorageFinishVerification);
			}
		}

		public void OnFinishStorageTween()
		{
			if (this.viewDisabled)
				return;

			clickStorageSignal.Dispatch();
		}

		/// <summary>
		/// Same gate as OnClickShop, ending in OnCampFinishVerification.
		/// </summary>
		public void OnClickCamp()
		{
			lockCommonButton.Dispatch ();

			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);

			TweenRotation tweenRotationComponent = campButton.GetComponent<TweenRotation> ();

			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.PlayForward ();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				if (!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled)) {
					OnCampFinishVerification ();
				} else {
					Debug.Log ("PLAYER PROGRESS: " + player.questProgress [0] [4]);
					if (player.questProgress [0] [4] == 0 || player.questProgress [0] [4] == 1) {
						OnCampFinishVerification ();
					} else if (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered () && LanteviaPluginView.Instance.isSubscribed ()) {
						this.viewDisabled = true;
						LanteviaPluginView.Instance.OnVerifyStatus += new LanteviaPluginView.OnVerifySubscriptionStatus (OnCampFinishVerification);
						LanteviaPluginView.Instance.VerifySubscriptionStatus ();
					} else {
						this.viewDisabled = true;
						loadPopUpSignal.Dispatch (POPUP_TYPE.REGISTRATION, false);
					}
				}
			} else {
				OnCampFinishVerification();
			}
		}

		private void OnCampFinishVerification()
		{
			this.viewDisabled = false;
			OnFinishCampTween();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				LanteviaPluginView.Instance.OnVerifyStatus -= new LanteviaPluginView.OnVerifySubscriptionStatus (OnCampFinishVerification);
			}
		}

		public void OnFinishCampTween()
		{
			if (this.viewDisabled)
				return;

			clickCampSignal.Dispatch ();
		}

		/// <summary>
		/// Same gate as OnClickShop, ending in OnQuestFinishVerification.
		/// </summary>
		public void OnClickQuestButton()
		{
			lockCommonButton.Dispatch ();
			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);

			TweenRotation tweenRotationComponent = questButton.GetComponent<TweenRotation> ();

			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.Play ();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				if (!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled)) {
					OnQuestFinishVerification ();
				} else {
					Debug.Log ("PLAYER PROGRESS: " + player.questProgress [0] [4]);
					if (player.questProgress [0] [4] == 0 || player.questProgress [0] [4] == 1) {
						OnQuestFinishVerification ();
					} else if (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered () && LanteviaPluginView.Instance.isSubscribed()) {
						this.viewDisabled = true;
						LanteviaPluginView.Instance.OnVerifyStatus += new LanteviaPluginView.OnVerifySubscriptionStatus (OnQuestFinishVerification);
						LanteviaPluginView.Instance.VerifySubscriptionStatus ();
					} else {
						this.viewDisabled = true;
						loadPopUpSignal.Dispatch (POPUP_TYPE.REGISTRATION, false);
					}
				}
			} else {
				OnQuestFinishVerification();
			}
		}

		private void OnQuestFinishVerification()
		{
			this.viewDisabled = false;
			OnFinishQuestTween();

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
				LanteviaPluginView.Instance.OnVerifyStatus -= new LanteviaPluginView.OnVerifySubscriptionStatus (OnQuestFinishVerification);
			}
		}

		public void OnFinishQuestTween()
		{
			if (this.viewDisabled)
				return;

			// isShowingWorld is set before the dispatch, so whatever handles startQuestBtnSignal
			// sees the flag already set.
			qm.isShowingWorld = true;
			this.startQuestBtnSignal.Dispatch ();
		}

		/// <summary>
		/// Like settings, shrine skips lockCommonButton and the subscription gate. Its finish
		/// handler checks only viewDisabled.
		/// </summary>
		public void OnClickShrineButton()
		{
			lockCommonButton.Dispatch ();
			soundEffect.Dispatch(SOUND_TYPES.CROSSROAD);
			TweenRotation tweenRotationComponent = shrineButton.GetComponent<TweenRotation> ();

			tweenRotationComponent.ResetToBeginning ();
			tweenRotationComponent.PlayForward ();
		}

		public void OnFinishShrineTween()
		{
			if (this.viewDisabled)
				return;

			clickShrineBtnSignal.Dispatch();
		}

		public void OnClickPVPButton()
		{
		}

		public void OnFinishPVPTween()
		{
			if (this.viewDisabled)
				return;

			clickPVPBtnSignal.Dispatch();
		}

		internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
		{
			// Music is switched on and off by activating or deactivating the audio source's
			// GameObject, not by changing volume.
			audioSource.volume = gameSettings.bgmVolume;

			if (gameSettings.musicOn)
				audioSource.gameObject.SetActive(true);
			else
				audioSource.gameObject.SetActive(false);
		}

		/// <summary>
		/// Colliders are toggled only on the quest, storage and camp buttons. The shop, shrine and
		/// settings buttons stay clickable, but their finish handlers still respect viewDisabled.
		/// </summary>
		public void EnableView()
		{
			viewDisabled = false;
			questButton.GetComponent<BoxCollider>().enabled = true;
			storageButton.GetComponent<BoxCollider>().enabled = true;
			campButton.GetComponent<BoxCollider>().enabled = true;
			questButton.GetComponent<BoxCollider>().enabled = true;

		}

		public void DisableView()
		{
			viewDisabled = true;
			questButton.GetComponent<BoxCollider>().enabled = false;
			storageButton.GetComponent<BoxCollider>().enabled = false;
			campButton.GetComponent<BoxCollider>().enabled = false;
			questButton.GetComponent<BoxCollider>().enabled = false;
		}

		/// <summary>
		/// Tutorial highlight. It shows the cover at depth 4 and hides all three arrows. For camp,
		/// quest or shrine it then shows that button's arrow and adds 4 to every widget under the
		/// button, so a widget at depth 2 becomes 6 and draws above the cover. Depths are added
		/// rather than set, so repeated calls keep raising them. An unknown name leaves only the
		/// cover showing. Every transform under the button must carry a UIWidget.
		/// </summary>
		internal void OnHighlightButton(string button)
		{
			NGUITools.SetActive (cover.gameObject, true);
			NGUITools.SetActive (trainingArrow, false);
			NGUITools.SetActive (questArrow, false);
			NGUITools.SetActive (shrineArrow, false);
			cover.depth = 4;

			switch (button) {

			case "camp":
				NGUITools.SetActive (trainingArrow, true);
				foreach (var t in campButton.GetComponentsInChildren<Transform>(true)) {
					UIWidget uw = t.GetComponent<UIWidget> ();
					uw.depth = uw.depth + cover.depth;
				}
				break;

			case "quest":
				NGUITools.SetActive (questArrow, true);
				foreach (var t in questButton.GetComponentsInChildren<Transform>(true)) {
					UIWidget uw = t.GetComponent<UIWidget> ();
					uw.depth = uw.depth + cover.depth;
				}
				break;

			case "shrine":
				NGUITools.SetActive (shrineArrow, true);
				foreach (var t in shrineButton.GetComponentsInChildren<Transform>(true)) {
					UIWidget uw = t.GetComponent<UIWidget> ();
					uw.depth = uw.depth + cover.depth;
				}
				break;
			}
		}

		internal void CallMascot()
		{
			StartCoroutine (ShowMascot ());
		}

		/// <summary>
		/// Loops while the GameObject is active. Integer Random.Range(0, 2) yields 0 or 1, which
		/// picks the jumping or hover animation. A new choice is played every 8 seconds.
		/// </summary>
		internal IEnumerator ShowMascot()
		{
			int rand = UnityEngine.Random.Range (0, 2);
			while (this.gameObject.activeSelf) {
				switch (rand) {
				case 0:
					mascot.GetComponent<Animator>().Play ("jumping");
					break;
				case 1:
					mascot.GetComponent<Animator>().Play ("hover");
					break;
				}
				rand = UnityEngine.Random.Range (0, 2);
				yield return new WaitForSeconds (8f);
			}
		}

		/// <summary>
		/// For any corporate setting other than the four checked, both button groups move onto
		/// their _2 anchors at local origin, and the four keep the scene layout. base.Awake then
		/// lets Strange's View register with its context, and the mascot loop starts.
		/// </summary>
		protected override void Awake()
		{
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
			} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				
			} else {
				btnGroup1.transform.parent = btnGroup1SwitchRef_2;
				btnGroup1.localPosition = Vector3.zero;

				btnGroup2.transform.parent = btnGroup2SwitchRef_2;
				btnGroup2.localPosition = Vector3.zero;
			}

			base.Awake ();
			CallMascot ();
		}

		public void ClickPanda()
		{
			clickPanda.Dispatch ();
		}

		public void CoverHubForSecondsTrigger(float time)
		{
			StartCoroutine (CoverHubForSeconds (time));
		}

		/// <summary>
		/// WaitForSeconds uses scaled time, so while OnHideUnity holds timeScale at 0 the cover
		/// stays up until time resumes.
		/// </summary>
		internal IEnumerator CoverHubForSeconds(float time)
		{
			tutorialCover.SetActive (true);
			yield return new WaitForSeconds (time);
			tutorialCover.SetActive (false);
		}
	}
}
