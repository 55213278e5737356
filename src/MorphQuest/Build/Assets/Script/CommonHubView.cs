/*
 * Drives the shared hub overlay: currency and action-point labels, the bottom navigation buttons,
 * the slide-out main menu, the notification scroll and the achievement icon. Each navigation click
 * passes two gates, isButtonLocked and viewDisabled, then dispatches a signal; the view itself
 * adds no listeners, and the lock stays set until ReleaseButtonLockSignal is called. Tutorial code
 * steers the view through OnHighlightButton, which raises sprite depths, shows arrows and enables
 * or disables controls, and through EnableView and DisableView. CheckNotif keeps notice flags in
 * PlayerPrefs, with a key prefix for guests, and sets the badge animation from them.
 * PopulateScroll and DepopulateScroll build and clear the scroll entries once its open and close
 * animations finish.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using strange.extensions.signal.impl;

namespace zalsario
{
/// <summary>
/// Derives from the Strange View, so its [Inject] properties are filled in by the framework; Awake
/// and Start each do their own setup and then call the base versions.
/// </summary>
public class CommonHubView : strange.extensions.mediation.impl.View {
	
	/// <summary>
	/// Active critter, taken from player.critters in CheckNotif only when activeCritterIndex is in
	/// range; read there for the hunger and illness checks.
	/// </summary>
	private ICritter critter;
	/// <summary>
	/// Context name set from outside; OnClickBack compares it with "stable" and "ui_hub" to decide
	/// how much of the bottom bar to restore when settings close.
	/// </summary>
	internal string activeContext;
	
	private bool disableAchievements=false;
	
	[SerializeField]private GameObject[] buttonsGO;
	
	/// <summary>
	/// Set by the home, shop, stable, camp, training, shrine, quest and arena clicks and by
	/// LockButtonLockSignal, and cleared only by ReleaseButtonLockSignal; while it is set, those
	/// clicks, ForceTutorialMainMenu and ClickAchievement do nothing.
	/// </summary>
	private bool isButtonLocked;
	
	[SerializeField]internal UIPanel uipanel;
	
	[SerializeField]private UILabel coinsLbl;
	[SerializeField]private UILabel gemsLbl;
	
	[SerializeField]private GameObject homeBtn;
	[SerializeField]private GameObject shopBtn;
	[SerializeField]private GameObject stableBtn;
	[SerializeField]private GameObject settingsBtn;
	[SerializeField]private GameObject backBtn;
	
	[SerializeField]private GameObject settingsUI;
	/// <summary>
	/// Live settings window while settings are open; the navigation handlers and OnClickBack test
	/// it to know a window must be destroyed first.
	/// </summary>
	[SerializeField]private GameObject settingsUIInst;
	
	[SerializeField]private GameObject shrineButton;
	[SerializeField]private GameObject shrineSprite;
	[SerializeField]private GameObject shrineLabel;
	
	[SerializeField]private GameObject trainingButton;
	[SerializeField]private GameObject trainingSprite;
	[SerializeField]private GameObject trainingLabel;
	
	[SerializeField]private GameObject questButton;
	[SerializeField]private GameObject questSprite;
	[SerializeField]private GameObject questLabel;
	
	/// <summary>
	/// Sprite laid over the hub during tutorial highlights; OnHighlightButton gives it depth 30 so
	/// a highlighted button at 31 and 32 draws above it and everything else below.
	/// </summary>
	[SerializeField]private GameObject coverForIntro;
	[SerializeField]private UILabel arenaLabel;
	
	[SerializeField]private GameObject coinsUI;
	[SerializeField]private GameObject gemsUI;
	[SerializeField]private UILabel apLbl;
	[SerializeField]private GameObject apUI;
	
	[SerializeField]private GameObject notifScrollButton;
	[SerializeField]private GameObject finalUI;
	/// <summary>
	/// True after the menu's open clip was last played and false after a close clip; Show uses it
	/// to jump the animator to the matching end frame.
	/// </summary>
	private bool isMenuOpen=false;
	/// <summary>
	/// Becomes true only when the open animation reports it has finished, and false on the hide
	/// paths or after DepopulateScroll's wait.
	/// </summary>
	private bool isScrollOpen = false;
	internal bool isTutorialFinished = false;
	
	[SerializeField]private GameObject gemPlusBtn;
	/// <summary>
	/// When true, nearly every click handler returns at once; OnClickShrine is the exception while
	/// the tutorial is at REPEAT_SHRINE1.
	/// </summary>
	[SerializeField]private bool viewDisabled;
	
	private string currentStatus;
	private int hasStatus;
	public GameObject backScroll;
	
	GameObject fatGO;
	GameObject ranAwayGO;
	GameObject fullEnergyGO;
	GameObject sadGO;
	GameObject hungryGO;
	GameObject stressGO;
	GameObject sickGO;
	/// <summary>
	/// Notice flags copied from PlayerPrefs in CheckNotif; this class only ever writes 0 or 1 to
	/// those keys, and the values are summed for the badge.
	/// </summary>
	int fat;
	int ranaway;
	int energyFull;
	int hungry;
	int sad;
	int sick;
	int stress;
	public UIGrid scrollGrid;
	public Collider scrollCol;
	public UISprite achievementIcon;
	public GameObject achievementCount;
	/// <summary>
	/// Set when CritterNotifClose dismisses the matching notice and reset to false at the start of
	/// each CheckNotif; read by PopulateScroll and by the badge count.
	/// </summary>
	bool stressTrigger;
	bool hungerTrigger;
	bool energyTrigger;
	bool sickTrigger;
	
	DateTime currentDate;
	DateTime oldDate;
	string critterName;
	public string sickCritter;
	public string hungryCritter;
	public string stressedCritter;
	public TweenPosition notifAnim;
	bool clickOnce;
	
	/// <summary>
	/// Navigation signals, each dispatched by the click handler of the same name; the view only
	/// dispatches them and attaches no listeners.
	/// </summary>
	internal Signal homeBtnSignal = new Signal();
	internal Signal backBtnSignal = new Signal();
	internal Signal settingsBtnSignal = new Signal();
	internal Signal stableBtnSignal = new Signal();
	internal Signal shrineBtnSignal = new Signal();
	internal Signal shopBtnSignal = new Signal();
	internal Signal arenaBtnSignal = new Signal();
	internal Signal bestiaryBtnSignal = new Signal();
	internal Signal pvpBtnSignal = new Signal();
	internal Signal questBtnSignal = new Signal();
	internal Signal trainingBtnSignal = new Signal();
	internal Signal campBtnSignal = new Signal();
	internal Signal campAchievementSignal = new Signal();
	internal Signal apRegen = new Signal();
	internal Signal onEnable = new Signal();
	/// <summary>
	/// Filled by Strange injection. networking is bound under the "Networking" name and can be
	/// replaced later by InitNetworking. settings and gameSettings request the same type, and only
	/// gameSettings is read here.
	/// </summary>
	[Inject] public IPlayer player {get;set;}
	[Inject] public IGameSettingsModel settings {get;set;}
	[Inject("Networking")] public INetworking networking {get;set;}
	[Inject] public TickerPausedSignal tickerPausedSignal{get;set;}
	[Inject] public SoundEffectSignal soundEffect{get;set;}
	[Inject] public OnShowCritterWindowSignal critterShowWindow{get;set;}
	[Inject] public IGameSettingsModel gameSettings{get;set;}
	[Inject] public OnHideCritterWindowSignal hideCritterWindow{get;set;}
	[Inject] public AddCritterNotifSignal addCritterSignal{get;set;}
	[Inject] public IQuestManager questManager{get;set;}
	[Inject] public ITutorial tutorial{get;set;}		
	[Inject] public IPlayeraAchievementsManager apm{get;set;}
	[Inject] public StartIntroSignal startIntro{get;set;}
	
	/// <summary>
	/// Static, so every instance of the view shares them; init is the only place they are assigned,
	/// so UpdateCurrencies compares against the totals cached there and not against the last value
	/// shown.
	/// </summary>
	private static int playerCoins;
	private static int playerGems;
	public bool isPvp;
	
	public GameObject commonArrow1;
	public GameObject commonArrow2;
	public GameObject commonArrow2_orig;
	public GameObject commonArrow4_quest;
	public GameObject commonArrow5_training;
	
	public Camera tutCamera;
	
	/// <summary>
	/// Found by object name in init; Update recolours these labels every frame while apTimer
	/// exists.
	/// </summary>
	public GameObject apTimer;
	public GameObject maxApTimer;
	
	public UISprite arenaSprite;
	
	public UILabel slotLbl;
	public UILabel storageLbl;
	
	public TweenScale mainMenuThrobbingEffect;
	public UISprite shopSprite;
	
	public TweenScale questButtonThrobbingEffect;
	public TweenScale trainingButtonThrobbingEffect;
	public TweenScale questIconThrobbingEffect;
	public TweenScale trainingIconThrobbingEffect;
	
	
	[SerializeField]private GameObject goCoinCover;
	[SerializeField]private GameObject goAPCover;
	[SerializeField]private GameObject goRubyCover;
	[SerializeField]private GameObject goScrollCover;
	[SerializeField]private GameObject goAchievementCover;
	[SerializeField]private GameObject goMenuCover;
	
	internal Signal<POPUP_TYPE, bool> loadPopUpSignal = new Signal<POPUP_TYPE, bool>();
	
	/// <summary>
	/// rubyShopSignal carries both SHOP_ITEMS.RUBY and SHOP_ITEMS.COINS, so whoever listens must
	/// switch on the item it receives.
	/// </summary>
	internal Signal<SHOP_ITEMS> energyShopSignal = new Signal<SHOP_ITEMS>();
	internal Signal<SHOP_ITEMS> rubyShopSignal = new Signal<SHOP_ITEMS>();
	internal Signal hideScrollView = new Signal();
	internal Signal showScrollView = new Signal();
	
	private bool isEnergyFull;
	internal Signal critterNotif = new Signal();
	
	/// <summary>
	/// Set by DisableAchievement and cleared by EnableAchievement; while it is set, EnableView
	/// skips the icon refresh and SafeCheckEnableAchievementIcon greys the icon again.
	/// </summary>
	private bool disabledByTutorial = false;
	
	/// <summary>
	/// Hides the gem plus button for two corporate settings before the base Awake runs.
	/// </summary>
	internal void Awake () {
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
			NGUITools.SetActive(gemPlusBtn, false);
		}
		
		base.Awake();
	}
	
	/// <summary>
	/// Relabels the hub by corporate setting. Two settings turn the arena button into a COLLECTION
	/// button with the bestiary icon; one of those two also swaps the shop sprite and names storage
	/// STASH. Every other setting gets SHOP and STORAGE.
	/// </summary>
	internal void Start () {
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
			arenaLabel.text = "COLLECTION";
			arenaSprite.spriteName = "btn_ico-bestiary";
			arenaSprite.MakePixelPerfect();
		}
		
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
			slotLbl.text = "SHOP";
			storageLbl.text = "STASH";
			shopSprite.spriteName = "anim_shop-ico";
			shopSprite.MakePixelPerfect();
			
		} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
			
			slotLbl.text = "SHOP";
			storageLbl.text = "STORAGE";
			
		} else {
		
			slotLbl.text = "SHOP";
			storageLbl.text = "STORAGE";
		}
		
		base.Start();
	}
	
	/// <summary>
	/// Reads the injected player, so it can only run after injection. It caches coin and gem totals
	/// into the statics that UpdateCurrencies compares against, finds the AP timer labels by name,
	/// resets the scroll button animator to its default state and runs CheckNotif once.
	/// </summary>
	internal void init () {
		apTimer = GameObject.Find("apTimerLabel");
		maxApTimer = GameObject.Find("maxapTimerLabel");
		playerCoins = player.coins;
		playerGems = player.gems;
		notifScrollButton.GetComponent<Animator>().Play("default");
		CheckNotif();
	}
	
	public void InitAchievementManager(IPlayeraAchievementsManager apm){
	}
	
	/// <summary>
	/// Replaces the injected networking instance; every later connection check and date read uses
	/// whichever instance was set last.
	/// </summary>
	public void InitNetworking(INetworking networking){
		this.networking = networking;
	}
	
	internal void StartTimer(){
	}
	
	/// <summary>
	/// The AP text is current over maximum, where the maximum is Player.MAX_AP plus the player's
	/// bonus; 12 points, a MAX_AP of 20 and a bonus of 5 show "12/25". Coins and gems are written
	/// directly when they match the cached totals, and otherwise an easing coroutine is started.
	/// </summary>
	internal void UpdateCurrencies(IPlayer player){
		apLbl.text = player.actionPoints.ToString("n0")+"/"+(Player.MAX_AP+player.maxAPBonus);
		
		if(playerCoins == player.coins)
		{
			//no animation
			coinsLbl.text = player.coins.ToString("n0");
		}
		else
		{
			// An empty label has no start value to animate from, so nothing is started and the
			// label stays as it is for this call.
			if(coinsLbl.text != string.Empty)
			{	//animate coin changes
				StartCoroutine("AnimateCoinChange");
			}
		}
		
		
		
		if(playerGems == player.gems)
		{
			//no animation
			gemsLbl.text = player.gems.ToString("n0");
		}
		else
		{
			if(gemsLbl.text != string.Empty)
			{	//animate gem changes
				StartCoroutine("AnimateGemChange");
			}
			
		}
	}
	
	/// <summary>
	/// Starts from the number shown in the label and eases toward player.coins once per frame.
	/// Lerp's t begins at 0 and grows by deltaTime, so at 60 fps it is about 0.017 after one frame
	/// and reaches 1 after roughly one second. At that point Lerp returns the target exactly and
	/// the loop ends. The last line then writes the exact total in n0 format.
	/// </summary>
	IEnumerator AnimateCoinChange(){
		float currentCoins = float.Parse(coinsLbl.text);
		float target = float.Parse(player.coins.ToString());
		float timeParam = 0;
		float speed = 1;
		
		while(currentCoins != target)
		{
			coinsLbl.text = currentCoins.ToString("n0");
			
			currentCoins = Mathf.Lerp(currentCoins, target, timeParam);
			
			timeParam += Time.deltaTime * speed;
			yield return null;
		}
		
		coinsLbl.text = player.coins.ToString("n0");
	}
	
	/// <summary>
	/// Same easing as AnimateCoinChange, applied to the gem label and player.gems.
	/// </summary>
	IEnumerator AnimateGemChange(){
		float currentGems = float.Parse(gemsLbl.text);
		float targetGems = float.Parse(player.gems.ToString());
		
		float timeParam = 0;
		float speed = 1;
		
		while(currentGems != targetGems)
		{
			
			gemsLbl.text = currentGems.ToString("n0");
			
			currentGems = Mathf.Lerp(currentGems, targetGems, timeParam);
			
			timeParam += Time.deltaTime * speed;
			yield return null;
		}
		
		gemsLbl.text = player.gems.ToString("n0");
	}
	
	internal void RemoveCoverForIntro(){
		NGUITools.SetActive(coverForIntro, false);
	}
	
	/// <summary>
	/// Objects without a CommonUIBtn are skipped silently. The flag chooses DisableButton or
	/// EnableButton on that component, so passing false enables the control.
	/// </summary>
	public void DisableButton(GameObject button, bool disable){
		CommonUIBtn btnUI = button.GetComponent<CommonUIBtn>();
		if (btnUI != null){
		if(disable){
			btnUI.DisableButton();
		}else{
			btnUI.EnableButton();
		}
	} 
	}
	
	/// <summary>
	/// Unlike the other navigation clicks, this one dispatches before it tears down settings. When
	/// a settings window was open, it also disables home, hides back and re-enables settings, the
	/// same restore OnClickBack does in the hub.
	/// </summary>
	public void OnClickHome(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		// Locking before the dispatch means a double tap sends only one navigation signal.
		isButtonLocked = true;
		homeBtnSignal.Dispatch();
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
			DisableButton(homeBtn, true);
			NGUITools.SetActive(backBtn, false);
			DisableButton(settingsBtn, false);
		}
	}
	public void OnClickShop(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		shopBtnSignal.Dispatch();
	}
	/// <summary>
	/// Ignores the button lock. Each call instantiates a new settings window, parents it to this
	/// view's parent and overwrites settingsUIInst with it.
	/// </summary>
	public void OnClickSettings(){
		if(viewDisabled){
			return;
		}
		
		settingsUIInst = Instantiate(settingsUI) as GameObject;
		settingsUIInst.transform.parent = transform.parent;
		settingsBtnSignal.Dispatch();
		NGUITools.SetActive(backBtn, true);
	}
	public void OnClickStable(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		stableBtnSignal.Dispatch();
	}
	public void OnClickCamp(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		campBtnSignal.Dispatch();
	}
	
	public void OnClickTraining(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
			
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		
		trainingBtnSignal.Dispatch();
	}
	/// <summary>
	/// A disabled view still lets this click through at REPEAT_SHRINE1, so that tutorial step can
	/// go on while everything else stays blocked.
	/// </summary>
	public void OnClickShrine(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			if(tutorial.tutorialStatus != TUTORIAL_STATUS.REPEAT_SHRINE1) {
				return;
			}
		}
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		
		shrineBtnSignal.Dispatch();
	}
	public void OnClickQuest(){
		Debug.Log("isButtonLocked: "+isButtonLocked);
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		
		questBtnSignal.Dispatch();
	}
	/// <summary>
	/// Under the two settings that Start relabels as COLLECTION, this button dispatches the
	/// bestiary signal; otherwise it dispatches the arena signal.
	/// </summary>
	public void OnClickArena(){
		if(isButtonLocked){
			return;
		}
		if(viewDisabled){
			return;
		}
		
		isButtonLocked = true;
		
		if(settingsUIInst){
			Destroy(settingsUIInst);
		}
		
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
			bestiaryBtnSignal.Dispatch();
		} else {
			arenaBtnSignal.Dispatch();
		}
	}
	/// <summary>
	/// Opens the energy shop directly for every setting but one. For that setting it also opens
	/// directly when the plugin view reports the plugin as disabled, or when questProgress[0][4] is
	/// 0 or 1. If the plugin reports the player as registered and subscribed, the shop waits for a
	/// subscription check. In all remaining cases the registration popup is requested.
	/// </summary>
	public void OnClickEnergyShopShortcut(){
		if(!gameSettings.isTutorialFinished)
		{
			return;
		}
		
		if(Networking.CorporateSettings != CORPORATE_SETTINGS.LANTEVIA){
			OnEnergyShopVerificationDone();
		}
		else if(!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled))
		{
			OnEnergyShopVerificationDone();
		}
		else{
			Debug.Log("PLAYER PROGRESS: "+player.questProgress[0][4]);
			if(player.questProgress[0][4] == 0 || player.questProgress[0][4] == 1) {
				OnEnergyShopVerificationDone();
			} else if(LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered() && LanteviaPluginView.Instance.isSubscribed()){
				// The handler is subscribed before verification starts, so a callback raised
				// during VerifySubscriptionStatus is still received; the handler removes itself
				// when it runs.
				LanteviaPluginView.Instance.OnVerifyStatus += OnEnergyShopVerificationDone;
				LanteviaPluginView.Instance.VerifySubscriptionStatus();
			}
			else{
				loadPopUpSignal.Dispatch(POPUP_TYPE.REGISTRATION, false);
				
			}
		}
		
	}
	
	/// <summary>
	/// Runs either directly or as the plugin's OnVerifyStatus callback. Removing the handler stops
	/// a later verification from opening the shop again; on the direct path the handler was never
	/// added, and removing it has no effect.
	/// </summary>
	private void OnEnergyShopVerificationDone(){
		if(viewDisabled){
			return;
		}
		energyShopSignal.Dispatch(SHOP_ITEMS.ENERGY);
		
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA) {
			LanteviaPluginView.Instance.OnVerifyStatus -= OnEnergyShopVerificationDone;
		}
	}
	
	/// <summary>
	/// Needs no subscription check, unlike the energy and coin shortcuts; it still requires a
	/// finished tutorial and an enabled view.
	/// </summary>
	public void OnClickRubyShopShortcut(){
		if(!gameSettings.isTutorialFinished)
		{
			return;
		}
		
		if( viewDisabled){
			return;
		}
		rubyShopSignal.Dispatch(SHOP_ITEMS.RUBY);
	}
	
	/// <summary>
	/// Follows the same decision path as the energy shortcut, except that an empty questProgress
	/// array leads to the registration popup rather than an index into it.
	/// </summary>
	public void OnClickCoinShopShortcut(){
		if(!gameSettings.isTutorialFinished)
		{
			return;
		}
		
		if(Networking.CorporateSettings != CORPORATE_SETTINGS.LANTEVIA){
			OnCoinShopVerificationDone();
		}
		else if(!gameSettings.isTutorialFinished || (LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isPluginDisabled))
		{
			OnCoinShopVerificationDone();
		}
		else if(player.questProgress.Length > 0){
			Debug.Log("PLAYER PROGRESS: "+player.questProgress[0][4]);
			if(player.questProgress[0][4] == 0 || player.questProgress[0][4] == 1) {
				OnCoinShopVerificationDone();
			} else if(LanteviaPluginView.Instance != null && LanteviaPluginView.Instance.isRegistered() && LanteviaPluginView.Instance.isSubscribed()){
				LanteviaPluginView.Instance.OnVerifyStatus += OnCoinShopVerificationDone;
				LanteviaPluginView.Instance.VerifySubscriptionStatus();
			}
			else{
				loadPopUpSignal.Dispatch(POPUP_TYPE.REGISTRATION, false);
				
			}
		}else{
			Debug.LogWarning("playerprogress empty!? going with the flow for now...");
			loadPopUpSignal.Dispatch(POPUP_TYPE.REGISTRATION, false);
		}
		
	}

	/// <summary>
	/// Coins are sold through rubyShopSignal with SHOP_ITEMS.COINS; there is no separate coin
	/// signal.
	/// </summary>
	private void OnCoinShopVerificationDone(){
		if(viewDisabled){
			return;
		}
		rubyShopSignal.Dispatch(SHOP_ITEMS.COINS);
		
		if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA)
			LanteviaPluginView.Instance.OnVerifyStatus -= OnCoinShopVerificationDone;
	}

	
	/// <summary>
	/// While a settings window is open, back only closes it. Outside "stable" it also hides back
	/// and re-enables settings, and in "ui_hub" it disables home again. With no settings window
	/// open, backBtnSignal is dispatched.
	/// </summary>
	public void OnClickBack(){
		if(viewDisabled){
			return;
		}
		if(settingsUIInst){
			if(activeContext != "stable"){
				NGUITools.SetActive(backBtn, false);
				if(activeContext == "ui_hub"){
					DisableButton(homeBtn, true);
				}
				DisableButton(settingsBtn, false);
			}
			Destroy(settingsUIInst);
		}else{
			backBtnSignal.Dispatch();
		}
	}
	
	/// <summary>
	/// Throbs the menu button only while the menu is closed. The training and quest buttons and
	/// their icons throb only when their screens, found by clone name, are absent. ResetToBeginning
	/// before Play makes each tween restart from its first frame.
	/// </summary>
	public void HighLightMainMenuButton(){
		
		if(!isMenuOpen) {
			
			mainMenuThrobbingEffect.ResetToBeginning();
			mainMenuThrobbingEffect.enabled = true;
			mainMenuThrobbingEffect.Play();
			
		}
		
		// GameObject.Find only sees active objects, so a training screen that exists but is
		// inactive counts as absent here.
		if(GameObject.Find("ui_training_ground(Clone)") == null) {
			
			trainingButtonThrobbingEffect.ResetToBeginning();
			trainingButtonThrobbingEffect.enabled = true;
			trainingButtonThrobbingEffect.Play();
			
			trainingIconThrobbingEffect.ResetToBeginning();
			trainingIconThrobbingEffect.enabled = true;
			trainingIconThrobbingEffect.Play();
		}
		
		if(GameObject.Find("ui_quest_world_ngui(Clone)") == null) {
			
			questButtonThrobbingEffect.ResetToBeginning();
			questButtonThrobbingEffect.enabled = true;
			questButtonThrobbingEffect.Play();
			
			questIconThrobbingEffect.ResetToBeginning();
			questIconThrobbingEffect.enabled = true;
			questIconThrobbingEffect.Play();
		}
	}
	
	/// <summary>
	/// Stops all five tweens on their first frame, then dispatches tickerPausedSignal with false.
	/// </summary>
	public void UnhighLightMainMenuButton(){
		
		mainMenuThrobbingEffect.ResetToBeginning();
		mainMenuThrobbingEffect.enabled = false;
		
		trainingButtonThrobbingEffect.ResetToBeginning();
		trainingButtonThrobbingEffect.enabled = false;
		
		trainingIconThrobbingEffect.ResetToBeginning();
		trainingIconThrobbingEffect.enabled = false;
		
		questButtonThrobbingEffect.ResetToBeginning();
		questButtonThrobbingEffect.enabled = false;
		
		questIconThrobbingEffect.ResetToBeginning();
		questIconThrobbingEffect.enabled = false;
					
		tickerPausedSignal.Dispatch(false);
	}
	
	/// <summary>
	/// Clears viewDisabled before the tutorial check, so buttons work again even mid-tutorial. The
	/// achievement icon is refreshed only when this view's own isTutorialFinished field is set,
	/// networking is connected and the tutorial has not disabled achievements.
	/// </summary>
	public void EnableView(){
		viewDisabled = false;
		
		if(!isTutorialFinished) {
			return;
		}
		
			if(apm != null && networking.isConnected){
			if(!this.disabledByTutorial)
				this.EnableAchievementIcon(apm.GetNumberOfClaimableAchievements());
			}
	}
	
	public void DisableView(){
		viewDisabled = true;
	}
	
	/// <summary>
	/// Each frame, picks one of two colour pairs for the AP timer labels. The first pair is used
	/// during the listed tutorial steps, and also during TRAINING_GROUNDS_TO under the two
	/// collection-layout settings. The second pair is used in every other case. maxApTimer is
	/// optional and is only touched when it was found.
	/// </summary>
	void Update(){
		if(apTimer!=null){
			if(tutorial.tutorialStatus == TUTORIAL_STATUS.START || tutorial.tutorialStatus == TUTORIAL_STATUS.TRAINING_GROUNDS_INTRO || 
				tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE_INTRO || 
				tutorial.tutorialStatus == TUTORIAL_STATUS.BEFORE_QUEST_WORLD || tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_REGION || 
				tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_WORLD2_TO ||
				tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_WORLD || tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_STAGE2_TO || 
				tutorial.tutorialStatus == TUTORIAL_STATUS.QUEST_REGION2_TO || tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINERECON2 ||
				tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE_DUMMY || tutorial.tutorialStatus == TUTORIAL_STATUS.ON_HIGHLIGHT_SHRINE ||
				tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE1 || tutorial.tutorialStatus == TUTORIAL_STATUS.CAMP_REST_FEED_INTRO
				|| tutorial.tutorialStatus == TUTORIAL_STATUS.CAMP_REST_FEED){
				apTimer.GetComponent<UILabel>().color = new Color(0.29803923f,0.43529412f,0.44313726f,1);
				apTimer.GetComponent<UILabel>().effectColor = new Color(0.05882353f,0.07058824f,0.16470589f,1);
				if(maxApTimer!=null){
					maxApTimer.GetComponent<UILabel>().color = new Color(0.29803923f,0.43529412f,0.44313726f,1);
					maxApTimer.GetComponent<UILabel>().effectColor = new Color(0.05882353f,0.07058824f,0.16470589f,1);
				}
			}else{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(tutorial.tutorialStatus == TUTORIAL_STATUS.TRAINING_GROUNDS_TO){
						apTimer.GetComponent<UILabel>().color = new Color(0.29803923f,0.43529412f,0.44313726f,1);
						apTimer.GetComponent<UILabel>().effectColor = new Color(0.05882353f,0.07058824f,0.16470589f,1);
						
						if(maxApTimer!=null){
							maxApTimer.GetComponent<UILabel>().color = new Color(0.29803923f,0.43529412f,0.44313726f,1);
							maxApTimer.GetComponent<UILabel>().effectColor = new Color(0.05882353f,0.07058824f,0.16470589f,1);
						}
					}else{
						apTimer.GetComponent<UILabel>().color = new Color(0.6745098f,0.9882353f,1f,1f);
						apTimer.GetComponent<UILabel>().effectColor = new Color(0.13333334f,0.15294118f,0.3764706f,1f);
						if(maxApTimer!=null){
							maxApTimer.GetComponent<UILabel>().color = new Color(0.6745098f,0.9882353f,1f,1f);
							maxApTimer.GetComponent<UILabel>().effectColor = new Color(0.13333334f,0.15294118f,0.3764706f,1f);
						}
					}
				} else {
					apTimer.GetComponent<UILabel>().color = new Color(0.6745098f,0.9882353f,1f,1f);
					apTimer.GetComponent<UILabel>().effectColor = new Color(0.13333334f,0.15294118f,0.3764706f,1f);
					if(maxApTimer!=null){
						maxApTimer.GetComponent<UILabel>().color = new Color(0.6745098f,0.9882353f,1f,1f);
						maxApTimer.GetComponent<UILabel>().effectColor = new Color(0.13333334f,0.15294118f,0.3764706f,1f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies tutorial highlight commands by name. Unknown names fall through to
	/// DoDefaultHighlight, which locks the whole hub, while "default1" deliberately changes
	/// nothing.
	/// </summary>
	internal void OnHighlightButton(string button){
		switch(button){
		// Places the cover at depth 30, the shrine button at 31 and its sprite and label at 32, so
		// only the shrine shows through the cover. The arrow shown depends on the corporate
		// setting.
		case "shrineNav":
			DisableArrows();
			commonArrow1.SetActive(false);
			
			coverForIntro.SetActive(true);
			
			coverForIntro.GetComponent<UISprite>().depth = 30;
			
			shrineButton.GetComponent<UISprite>().depth = 31;
			shrineSprite.GetComponent<UISprite>().depth = 32;
			shrineLabel.GetComponent<UILabel>().depth = 32;
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				commonArrow2.SetActive(true);
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				commonArrow5_training.SetActive(true);
			} else {
				commonArrow2_orig.SetActive(true);
			}
			break;
		// "shrineNavhideParent" always takes the highlight path. "shrine" takes it only under the
		// two collection-layout settings and otherwise locks everything. Only "shrine" also opens
		// the menu.
		case "shrineNavhideParent":
		case "shrine":
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && button.Equals("shrine") && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO){
				DoDefaultHighlight();
			}else{
				DisableArrows();
				
				coverForIntro.SetActive(true);
				
				coverForIntro.GetComponent<UISprite>().depth = 30;
				
				shrineButton.GetComponent<UISprite>().depth = 31;
				shrineSprite.GetComponent<UISprite>().depth = 32;
				shrineLabel.GetComponent<UILabel>().depth = 32;
				
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					commonArrow2.SetActive(true);
				} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					commonArrow5_training.SetActive(true);
				} else {
					commonArrow2_orig.SetActive(true);
				}
				
				DisableButton(settingsBtn,true);
				
				if(button.Equals("shrine")){
					ForceTutorialMainMenu();
				}
			}
			
			break;
		// Only the two collection-layout settings highlight the quest button; the others lock the
		// whole hub instead.
		case "quest":
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO){
				DoDefaultHighlight();
			}else{
				
				coverForIntro.SetActive(true);
				
				coverForIntro.GetComponent<UISprite>().depth = 30;
				
				questButton.GetComponent<UISprite>().depth = 31;
				questSprite.GetComponent<UISprite>().depth = 32;
				questLabel.GetComponent<UILabel>().depth = 32;
				
				DisableArrows();
				
				commonArrow2.SetActive(true);
				DisableButton(settingsBtn,true);
				ForceTutorialMainMenu();
			}
			
			break;
		// Raises training to 31 and 32 and drops the shrine to 28 and 29, below the cover at 30. A
		// shrine left raised by an earlier step is covered again this way.
		case "camp":
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO){
				DoDefaultHighlight();
			}else{
				
				coverForIntro.SetActive(true);
				
				coverForIntro.GetComponent<UISprite>().depth = 30;
				
				trainingButton.GetComponent<UISprite>().depth = 31;
				trainingSprite.GetComponent<UISprite>().depth = 32;
				trainingLabel.GetComponent<UILabel>().depth = 32;
				
				shrineButton.GetComponent<UISprite>().depth = 28;
				shrineSprite.GetComponent<UISprite>().depth = 29;
				shrineLabel.GetComponent<UILabel>().depth = 29;
				
				DisableArrows();
				
				commonArrow2_orig.SetActive(true);
				DisableButton(settingsBtn,true);
				ForceTutorialMainMenu();
			}
			break;
		// Toggles the object three levels above homeBtn, which switches homeBtn and everything
		// else under that ancestor on or off together.
		case "bottomnone":
			NGUITools.SetActive(homeBtn.transform.parent.parent.parent.gameObject, false);
			break;
		case "bottom":
			NGUITools.SetActive(homeBtn.transform.parent.parent.parent.gameObject, true);
			break;
		case "notifscrollnone":
			NGUITools.SetActive(notifScrollButton, false);
			break;
		case "notifscroll":
			NGUITools.SetActive(notifScrollButton, true);
			break;
		// Of the bar controls listed, only the AP display stays enabled; the scroll button and
		// achievement icon are left as they were.
		case "apcost":
			DisableButton(homeBtn, true);
			DisableButton(shopBtn, true);
			DisableButton(stableBtn, true);
			DisableButton(backBtn, true);
			DisableButton(settingsBtn, true);
			DisableButton(apUI, false);
			DisableButton(coinsUI, true);
			DisableButton(gemsUI, true);
			break;
		// Same pattern as "apcost", but only the stable button stays enabled.
		case "crucible":
			DisableButton(homeBtn, true);
			DisableButton(shopBtn, true);
			DisableButton(stableBtn, false);
			DisableButton(backBtn, true);
			DisableButton(settingsBtn, true);
			DisableButton(apUI, true);
			DisableButton(coinsUI, true);
			DisableButton(gemsUI, true);
			break;
		// Undoes DoDefaultHighlight: re-enables the view, the scroll button and every bar control
		// including the achievement icon. Tutorial arrows keep whatever state they had.
		case "enableAll":
			EnableView();
			
				EnableNotifScrollButton();
			
			DisableButton(settingsBtn,false);
			
			DisableButton(apUI, false);
			DisableButton(coinsUI, false);
			DisableButton(gemsUI, false);
			
			DisableButton(homeBtn, false);
			DisableButton(shopBtn, false);
			DisableButton(stableBtn, false);
			DisableButton(backBtn, false);
			
			DisableButton(achievementIcon.gameObject, false);
			break;
		case "default1":
			break;
		default:
			DoDefaultHighlight();
			break;
		}
	}
	
	/// <summary>
	/// Blocks input in two ways: viewDisabled makes the handlers return early, and each control's
	/// CommonUIBtn is disabled. All five tutorial arrows are hidden.
	/// </summary>
	private void DoDefaultHighlight(){
		DisableView();
		DisableNotifScrollButton();
		DisableButton(homeBtn, true);
		DisableButton(shopBtn, true);
		DisableButton(stableBtn, true);
		DisableButton(backBtn, true);
		DisableButton(settingsBtn, true);
		DisableButton(apUI, true);
		DisableButton(coinsUI, true);
		DisableButton(gemsUI, true);
		DisableButton(achievementIcon.gameObject, true);
		
		commonArrow1.SetActive(false);
		commonArrow2.SetActive(false);
		commonArrow2_orig.SetActive(false);
		commonArrow4_quest.SetActive(false);
		commonArrow5_training.SetActive(false);
	}
	
	/// <summary>
	/// Turning off the Animator freezes the scroll button's animation while the button is disabled.
	/// </summary>
	private void DisableNotifScrollButton(){
		notifScrollButton.GetComponent<Animator>().enabled = false;
		DisableButton(notifScrollButton, true);
	}
	
	private void EnableNotifScrollButton(){
		notifScrollButton.GetComponent<Animator>().enabled = true;
		DisableButton(notifScrollButton, false);
	}
	
	/// <summary>
	/// Reactivates the hub and its colliders and resets NGUI button states to Normal. If finalUI is
	/// active, it jumps that animator to normalized time 1 of the open or close clip matching
	/// isMenuOpen, so the menu reappears in its last state without replaying.
	/// </summary>
	internal void Show(){
		CustomMenuUI menuui = GetComponent<CustomMenuUI>();
		if(menuui != null){
			menuui.Show();
		}
		
		gameObject.SetActive(true);
		
		Utilities.EnableAllColliders(transform);
		Utilities.SetAllNGUIButtonsState(transform, UIButtonColor.State.Normal, true);
		
		if(NGUITools.GetActive(finalUI)){
			if(isMenuOpen){
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					finalUI.GetComponent<Animator>().Play("MainAnimation",0,1f);
				} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					finalUI.GetComponent<Animator>().Play("MainAnimation_funto",0,1f);
				} else {
					finalUI.GetComponent<Animator>().Play("MainAnimation_orig",0,1f);
				}
			}else{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					finalUI.GetComponent<Animator>().Play("reverse",0,1f);
				} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					finalUI.GetComponent<Animator>().Play("reverse_funto",0,1f);
				} else {
					finalUI.GetComponent<Animator>().Play("reverse_orig",0,1f);
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the view: lets CustomMenuUI hide if present, deactivates the object and turns off
	/// every collider under it.
	/// </summary>
	internal void Hide(){
		CustomMenuUI menuui = GetComponent<CustomMenuUI>();
		if(menuui != null){
			menuui.Hide();
		}
		
		gameObject.SetActive(false);
		
		Utilities.DisableAllColliders(transform);
	}
	
	/// <summary>
	/// After the tutorial, every toggle stops the throbbing and flips the menu. During the tutorial
	/// the menu opens only at the step each style waits on: ON_HIGHLIGHT_SHRINE for MAIN_DEFAULT
	/// and TRAINING_GROUNDS_WAIT_TAP for MAIN_STYLE_1, and the latter also dispatches startIntro.
	/// Any other step only logs.
	/// </summary>
	public void ToggleMainMenu(){
		if(viewDisabled){
			return;
		}
		if(gameSettings.isTutorialFinished)
		{
			UnhighLightMainMenuButton();
			ForceTutorialMainMenu();
		}
		else if(Tutorial.TutorialStyleMain==TUTORIAL_STYLE_MAIN.MAIN_DEFAULT && tutorial.tutorialStatus == TUTORIAL_STATUS.ON_HIGHLIGHT_SHRINE ||
			Tutorial.TutorialStyleMain==TUTORIAL_STYLE_MAIN.MAIN_STYLE_1 && tutorial.tutorialStatus == TUTORIAL_STATUS.TRAINING_GROUNDS_WAIT_TAP){
			ForceTutorialMainMenu();
			if(Tutorial.TutorialStyleMain==TUTORIAL_STYLE_MAIN.MAIN_STYLE_1 && 
				tutorial.tutorialStatus == TUTORIAL_STATUS.TRAINING_GROUNDS_WAIT_TAP){
				Debug.Log("tutorialStatus: "+tutorial.tutorialStatus);
				startIntro.Dispatch();
			}
		}
		else
		{
			Debug.Log("tutorial.tutorialStatus: "+tutorial.tutorialStatus);
		}
		
	}
	
	/// <summary>
	/// Respects the button lock but not viewDisabled. Closing happens only once the tutorial is
	/// finished, so during it this call can open the menu but never close it. Opening activates
	/// finalUI if needed, plays the setting's open clip, uses up questManager.highlightShrineButton
	/// by dispatching startIntro once, and during the tutorial turns off the settings collider.
	/// </summary>
	public void ForceTutorialMainMenu(){
		if(isButtonLocked)
		{
			return;
		}
		
		if(isMenuOpen){
			if(gameSettings.isTutorialFinished)
			{
					isMenuOpen = false;
				
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
					finalUI.GetComponent<Animator>().Play("reverse");
				} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					finalUI.GetComponent<Animator>().Play("reverse_funto");
				} else {
					finalUI.GetComponent<Animator>().Play("reverse_orig");
				}

			}
		}else{
			
			if(!finalUI.activeSelf)
			{
				finalUI.SetActive(true);
			}
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				finalUI.GetComponent<Animator>().Play("MainAnimation");
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				finalUI.GetComponent<Animator>().Play("MainAnimation_funto");
			} else {
				finalUI.GetComponent<Animator>().Play("MainAnimation_orig");
			}
			isMenuOpen = true;
			
			if(questManager.highlightShrineButton)
			{
				questManager.highlightShrineButton = false;
				startIntro.Dispatch();
			}
			
			if(!gameSettings.isTutorialFinished)
			{
				settingsBtn.GetComponent<Collider>().enabled = false;	
			}
		}
	}
	
	/// <summary>
	/// Closes the menu if open, always hides the critter window, and clears the scroll if open.
	/// Unlike ToggleScroll, it marks the scroll closed at once instead of waiting for an animation
	/// callback.
	/// </summary>
	public void HideMenuScroll(){
		
		if(isMenuOpen)
		{
			//Open menu then it's weird for hiding view to reverse settings menu
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				finalUI.GetComponent<Animator>().Play("reverse");
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				finalUI.GetComponent<Animator>().Play("reverse_funto");
			} else {
				finalUI.GetComponent<Animator>().Play("reverse_orig");
			}

			isMenuOpen = false;
		}
		CloseWindow();
		
		if(isScrollOpen){
			StartCoroutine("DepopulateScroll");
			notifScrollButton.GetComponent<Animator>().Play("hideScroll");
			isScrollOpen = false;
		}
		
	}
	
	/// <summary>
	/// Only starts animations. The contents and isScrollOpen change when the animation later calls
	/// OnScrollOpenAnimFinished or OnScrollCloseAnimFinished.
	/// </summary>
	public void ToggleScroll(){
		
		//returns if player has not finished tutorial yet
		if(!gameSettings.isTutorialFinished)
		{
			return;
		}
		if(viewDisabled){
			return;
		}
		
		if(isScrollOpen){
			SoundMediator.soundEffectSingleton.Dispatch(SOUND_TYPES.BUTTON);
			
			scrollCol.enabled = true;
			CloseWindow();
			notifScrollButton.GetComponent<Animator>().Play("hideScroll");
		}else{
			SoundMediator.soundEffectSingleton.Dispatch(SOUND_TYPES.BUTTON);
			// The collider is off while the scroll opens, so a second tap cannot retrigger it
			// mid-animation; PopulateScroll turns it back on afterwards.
			scrollCol.enabled = false;
			notifScrollButton.GetComponent<Animator>().Play("showScroll");
		}
	}
	public void PlayReverse(){
		settingsBtn.GetComponent<TweenScale>().PlayReverse();
	}
	
	/// <summary>
	/// Clears the scroll contents even when the scroll is already closed, then closes whichever of
	/// scroll and menu is open. Unlike HideMenuScroll, it leaves the critter window alone.
	/// </summary>
	public void HideMenuAndHideScroll(){
		StartCoroutine("DepopulateScroll");
		if(isScrollOpen){
			notifScrollButton.GetComponent<Animator>().Play("hideScroll");
			isScrollOpen = false;
		}
		
		if(isMenuOpen){
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				finalUI.GetComponent<Animator>().Play("reverse");
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				finalUI.GetComponent<Animator>().Play("reverse_funto");
			} else {
				finalUI.GetComponent<Animator>().Play("reverse_orig");
			}

			isMenuOpen = false;
		}
	}
	
	/// <summary>
	/// Needs a finished tutorial, an enabled view, a connection and an achievement manager. The
	/// lock is checked only once those pass, and dispatching does not set the lock.
	/// </summary>
	public void ClickAchievement(){
		if(!gameSettings.isTutorialFinished)
		{
			return;
		}
		if(viewDisabled){
			return;
		}
		if(networking != null &&networking.isConnected && apm!= null && gameSettings.isTutorialFinished){
			if(isButtonLocked){
				return;
			}
			campAchievementSignal.Dispatch();
		}
	}
	
	public void ShowWindow(){
	}
	
	public void CloseWindow(){
		hideCritterWindow.Dispatch();
	}
	
	/// <summary>
	/// Adds one CritterNotif prefab for each raised notice, in the order ran away, fat, full
	/// energy, sad. Each goes on layer 23 under backScroll at half scale, with a click handler
	/// taken from the CommonHubMediator on this object, and the grid is repositioned after each
	/// addition. fatGO is reused when it still exists, while the others are always created new.
	/// Hungry, sick and stress add to the badge count but get no entry here.
	/// </summary>
	public IEnumerator PopulateScroll(){
		// The prefix keeps guest keys apart from the signed-in player's keys; CritterNotifClose
		// and CheckNotif build keys the same way.
		string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
		
		if(ranaway == 1){
			CommonHubMediator mediator = gameObject.GetComponent<CommonHubMediator>();
			
			ranAwayGO = (GameObject)Instantiate(Resources.Load("CritterNotif"));
			Utilities.SetGOLayerRecursively(ranAwayGO.transform, 23);
			ranAwayGO.GetComponent<UISprite>().spriteName = "away";
			ranAwayGO.transform.parent = backScroll.transform;
			ranAwayGO.transform.localScale = new Vector3(0.5f,0.5f,1f);
			ranAwayGO.transform.localPosition = Vector3.zero;
			ranAwayGO.name = "run";
			
			scrollGrid.Reposition();
			
			ranAwayGO.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(mediator.OnCritterStatusRan));
		}
		
		if(fat == 1){
			CommonHubMediator mediator = gameObject.GetComponent<CommonHubMediator>();
			if(fatGO == null){
				fatGO = (GameObject)Instantiate(Resources.Load("CritterNotif"));
			}
			Utilities.SetGOLayerRecursively(fatGO.transform, 23);
			fatGO.GetComponent<UISprite>().spriteName = "fat-lazy";
			fatGO.transform.parent = backScroll.transform;
			fatGO.transform.localScale = new Vector3(0.5f,0.5f,1f);
			fatGO.transform.localPosition = Vector3.zero;
			fatGO.name = "fat";
			
			scrollGrid.Reposition();
			
			fatGO.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(mediator.OnCritterStatusFat));
		}
		
		// This entry reads the PlayerPrefs flag directly instead of the energyFull field, and is
		// skipped while energyTrigger is set.
		if(PlayerPrefs.GetInt(guestDataPrefix + "isEnergyFull") == 1 && !energyTrigger)
		{
			CommonHubMediator mediator = gameObject.GetComponent<CommonHubMediator>();
			fullEnergyGO = (GameObject)Instantiate(Resources.Load("CritterNotif"));
			Utilities.SetGOLayerRecursively(fullEnergyGO.transform, 23);
			fullEnergyGO.GetComponent<UISprite>().spriteName = "full-energy";
			fullEnergyGO.transform.parent = backScroll.transform;
			fullEnergyGO.transform.localScale = new Vector3(0.5f,0.5f,1f);
			fullEnergyGO.transform.localPosition = Vector3.zero;
			fullEnergyGO.name = "energy";
			
			scrollGrid.Reposition();
			
			fullEnergyGO.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(mediator.OnFullEnergy));
		}
		
		if(sad == 1){
			CommonHubMediator mediator = gameObject.GetComponent<CommonHubMediator>();
			sadGO = (GameObject)Instantiate(Resources.Load("CritterNotif"));
			Utilities.SetGOLayerRecursively(sadGO.transform, 23);
			sadGO.GetComponent<UISprite>().spriteName = "sad";
			sadGO.transform.parent = backScroll.transform;
			sadGO.transform.localScale = new Vector3(0.5f,0.5f,1f);
			sadGO.transform.localPosition = Vector3.zero;
			sadGO.name = "sad";
			
			scrollGrid.Reposition();
			
			sadGO.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(mediator.OnCritterStatusSad));
		}
		
		yield return new WaitForSeconds(0.2f);
		scrollCol.enabled = true;
	}
	
	/// <summary>
	/// Waits one frame, then detaches and destroys every grid child. After another 0.2 seconds it
	/// marks the scroll closed and re-enables its collider.
	/// </summary>
	public IEnumerator DepopulateScroll(){
		yield return null;
		List<Transform> childrenToDelete = scrollGrid.GetChildList();
		foreach(Transform child in childrenToDelete){
			// Destroy only takes effect at the end of the frame, so detaching first takes each
			// child out of the grid immediately.
			child.parent = null;
			Destroy(child.gameObject);
		}
		
		yield return new WaitForSeconds(0.2f);
		isScrollOpen = false;
		scrollCol.enabled = true;
	}
	
	/// <summary>
	/// Status codes are 0 fat, 1 ran away, 2 full energy, 3 sad, 4 hungry, 5 stress and 6 sick. The
	/// first four clear their flag, store a time one day after networking.currentDate and remove
	/// their scroll entry. The last three clear their flag and remove an entry only if one exists.
	/// A code outside 0 to 6 changes nothing before CheckNotif, which every call ends with.
	/// </summary>
	public void CritterNotifClose(int status){
		string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
		
		switch(status){
		case 0:
			fat = 0;
			PlayerPrefs.SetInt(guestDataPrefix + "isFat",0);
			DateTime fatTime = networking.currentDate.AddDays(1);
			// Stored with DateTime.ToBinary as a decimal string, so reading it back takes
			// long.Parse followed by DateTime.FromBinary.
			PlayerPrefs.SetString(guestDataPrefix + "FatTime",fatTime.ToBinary().ToString());
			scrollGrid.RemoveChild(fatGO.transform);
			scrollGrid.Reposition();
			Destroy(fatGO);
			break;
		case 1:
			ranaway = 0;
			PlayerPrefs.SetInt(guestDataPrefix + "isRanAway",0);
			DateTime ranAwayTime = networking.currentDate.AddDays(1);
			PlayerPrefs.SetString(guestDataPrefix + "RanTime",ranAwayTime.ToBinary().ToString());
			scrollGrid.RemoveChild(ranAwayGO.transform);
			scrollGrid.Reposition();
			Destroy(ranAwayGO);
			break;
		case 2:
			energyFull = 0;
			energyTrigger = true;
			PlayerPrefs.SetInt(guestDataPrefix + "isEnergyFull",0);
			DateTime fullEnergyTime = networking.currentDate.AddDays(1);
			PlayerPrefs.SetString(guestDataPrefix + "FullEnergyTime",fullEnergyTime.ToBinary().ToString());
			scrollGrid.RemoveChild(fullEnergyGO.transform);
			scrollGrid.Reposition();
			Destroy(fullEnergyGO);
			break;
		case 3:
			sad = 0;
			PlayerPrefs.SetInt(guestDataPrefix + "isSad",0);
			DateTime sadTime = networking.currentDate.AddDays(1);
			PlayerPrefs.SetString(guestDataPrefix + "SadTime",sadTime.ToBinary().ToString());
			scrollGrid.RemoveChild(sadGO.transform);
			scrollGrid.Reposition();
			Destroy(sadGO);
			break;
		case 4:
			hungerTrigger = true;
			PlayerPrefs.SetInt(guestDataPrefix + "isHungry",0);
			if(hungryGO != null){
				scrollGrid.RemoveChild(hungryGO.transform);
				scrollGrid.Reposition();
				Destroy(hungryGO);
			}
			break;
		case 5:
			stressTrigger = true;
			PlayerPrefs.SetInt(guestDataPrefix + "isStress",0);
				if(stressGO != null){
					scrollGrid.RemoveChild(stressGO.transform);
					scrollGrid.Reposition();
					Destroy(stressGO);
				}
			break;
		case 6:
			sickTrigger = true;
			PlayerPrefs.SetInt(guestDataPrefix + "isSick",0);
			if(sickGO != null){
				scrollGrid.RemoveChild(sickGO.transform);
				scrollGrid.Reposition();
				Destroy(sickGO);
			}
			
			break;
		}
		
		CheckNotif();
	}
	
	/// <summary>
	/// A coroutine cannot start on an inactive GameObject, hence the activeSelf check; the actual
	/// update is deferred one frame.
	/// </summary>
	public void EnableAchievementIcon(int count){
		if(networking.isConnected && apm!= null &&gameObject.activeSelf){
			StartCoroutine(SafeCheckEnableAchievementIcon(count));
		}
	}
	
	/// <summary>
	/// After one frame, a tutorial block greys the icon again through DisableAchievement. Otherwise
	/// the icon turns white with its collider on and shows the count; a count of 3 shows a "3"
	/// badge, and 0 hides the badge. The grey, blank state set first is overwritten before the
	/// frame ends.
	/// </summary>
	private IEnumerator SafeCheckEnableAchievementIcon(int count){
		yield return null;
		
		if(disabledByTutorial){
			DisableAchievement();
			yield break;
		}
		
		Color c = Color.gray;
		c.a = 0.5f;
		achievementIcon.color = c;
		achievementCount.GetComponent<UILabel>().text = string.Empty;
		
		achievementIcon.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		achievementIcon.color = Color.white;
		achievementCount.GetComponent<UILabel>().text = count.ToString();
		
		achievementIcon.gameObject.GetComponent<BoxCollider>().enabled = true;
		
		if(count>0){
			achievementCount.SetActive(true);
		}else{
			achievementCount.SetActive(false);
		}
	}
	
	/// <summary>
	/// Rebuilds the notice flags and the badge animation. It writes isEnergyFull from current AP,
	/// raises sad, ran away and fat once the days since last login reach 3, 7 and 14 (each only if
	/// not yet read), and then loads every flag back from PlayerPrefs. After the tutorial, 8 days
	/// away raises sad and ran away but not fat.
	/// </summary>
	public void CheckNotif(){
		
		string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
		stressTrigger = false;
		hungerTrigger = false;
		energyTrigger = false;
		sickTrigger = false;
		
		// Offline, currentDate falls back to device UTC, but the day counts below read
		// networking.currentDate directly.
		if(networking.isConnected)
		{
			currentDate = networking.currentDate;
		}
		else
		{
			currentDate = DateTime.UtcNow;
		}
		
		// Written on every call, so unlike the day-based flags this one clears as soon as AP drops
		// below the cap or the energy notice has been read.
		if(gameSettings.isTutorialFinished && player.actionPoints >= Player.MAX_AP + player.maxAPBonus && !player.GetDoneReadingEnergy()){
				PlayerPrefs.SetInt(guestDataPrefix + "isEnergyFull",1);
		} else {
			PlayerPrefs.SetInt(guestDataPrefix + "isEnergyFull",0);
		}
		
		// The day-based checks run only when the millisecond part of lastLoginDate is above zero.
		// Those three flags are set only here and cleared only in CritterNotifClose.
		if(Convert.ToInt64(networking.lastLoginDate.Millisecond) > 0){
			if(gameSettings.isTutorialFinished && Utilities.GetNumberOfDays(networking.lastLoginDate,networking.currentDate) >= 3 && !player.GetDoneReadingSad()){
				PlayerPrefs.SetInt(guestDataPrefix + "isSad",1);
			}
			if(gameSettings.isTutorialFinished && Utilities.GetNumberOfDays(networking.lastLoginDate,networking.currentDate) >= 7 && !player.GetDoneReadingRanaway()){
				PlayerPrefs.SetInt(guestDataPrefix + "isRanAway",1);
			}
			if(gameSettings.isTutorialFinished && Utilities.GetNumberOfDays(networking.lastLoginDate,networking.currentDate) >= 14 && !player.GetDoneReadingFat()){
				PlayerPrefs.SetInt(guestDataPrefix + "isFat",1);
			}
			
		}
		fat = PlayerPrefs.GetInt(guestDataPrefix + "isFat");
		ranaway = PlayerPrefs.GetInt(guestDataPrefix + "isRanAway");
		energyFull = PlayerPrefs.GetInt(guestDataPrefix + "isEnergyFull");
		sad = PlayerPrefs.GetInt(guestDataPrefix + "isSad");
		hungry = PlayerPrefs.GetInt(guestDataPrefix + "isHungry");
		hungryCritter = PlayerPrefs.GetString(guestDataPrefix + "hungryCritter");
		
		
		sick = PlayerPrefs.GetInt(guestDataPrefix + "isSick");
		sickCritter = PlayerPrefs.GetString(guestDataPrefix + "sickCritter");
		
		stress = PlayerPrefs.GetInt(guestDataPrefix + "isStress");
		stressedCritter = PlayerPrefs.GetString(guestDataPrefix + "stressedCritter");
		
		if(player.activeCritterIndex >= 0 && player.activeCritterIndex < player.critters.Length){
			critter = player.critters[player.activeCritterIndex];
			currentStatus = string.Empty;
			// Sick is checked after Hungry, so it wins when both apply. The window is requested
			// only when no notification window is open, but addCritterSignal is dispatched either
			// way.
			if(critter.GetHunger() > 25){
				currentStatus = "Hungry";
			}
			if(critter.GetIllness() != (int)ILLNESS_TYPE.NONE){
				currentStatus = "Sick";
			}
			if(currentStatus != string.Empty){
				if(GameObject.Find("ui_notification_ngui(Clone)") == null){
					critterShowWindow.Dispatch(currentStatus);
				}
				addCritterSignal.Dispatch(currentStatus);
			}
		}
		
		hasStatus = fat + ranaway + sad + 
						energyFull + 
						hungry + 
						sick + 
						stress; 
		
		onEnable.Dispatch();
		
		// Badge count: fat 1, sad 1 and energyFull 0, with no triggers set, give 2, which starts
		// the looping tween; a total of 0 stops it and puts it back at its fixed start position.
		hasStatus = fat + ranaway + sad;
		if(!energyTrigger){
			hasStatus += energyFull;
		}
		if(!hungerTrigger)
		{
			hasStatus += hungry;
		}
		if(!stressTrigger)
		{
			hasStatus += stress;
		}
		if(!sickTrigger)
		{
			hasStatus += sick;
		}
		
		if(hasStatus > 0){
			notifAnim.enabled = true;
			notifAnim.style = UITweener.Style.Loop;
			notifAnim.PlayForward();
		}else{
			notifAnim.enabled = false;
			notifAnim.style = UITweener.Style.Once;
			notifAnim.transform.position = new Vector3(-455,282,0);
			notifAnim.ResetToBeginning();
		}
	}
	
	/// <summary>
	/// Does nothing offline. Otherwise it greys the icon, turns off its collider and sets
	/// disabledByTutorial, which later EnableView and EnableAchievementIcon calls respect.
	/// </summary>
	public void DisableAchievement() {		
		if(networking == null || !networking.isConnected) {
			return;
		}
		
		Color c = Color.gray;
		achievementIcon.color = c;
		achievementIcon.GetComponent<Collider>().enabled = false;
		
		this.disabledByTutorial = true;
	}
	
	/// <summary>
	/// Does nothing offline. Otherwise it restores the icon and collider and lifts the tutorial
	/// block; the count badge is left as it was.
	/// </summary>
	public void EnableAchievement() {
		
		if(networking == null || !networking.isConnected) {
			return;
		}
		
		achievementIcon.color = Color.white;
		achievementIcon.GetComponent<Collider>().enabled = true;
		
		this.disabledByTutorial = false;
	}
	
	/// <summary>
	/// The only way to clear the lock set by navigation clicks; if no caller invokes it, every
	/// locked button stays inert.
	/// </summary>
	public void ReleaseButtonLockSignal(){
		isButtonLocked = false;
	}
	
	public void LockButtonLockSignal(){
		isButtonLocked = true;
	}
	
	/// <summary>
	/// Called when the open animation ends, so entries are built only after the scroll is fully
	/// out.
	/// </summary>
	public void OnScrollOpenAnimFinished(){
		StartCoroutine("PopulateScroll");
		isScrollOpen = true;
	}
	
	/// <summary>
	/// Called when the close animation ends; DepopulateScroll clears isScrollOpen after its 0.2
	/// second wait.
	/// </summary>
	public void OnScrollCloseAnimFinished(){
		StartCoroutine("DepopulateScroll");
	}
	
	public void ShowAPTimer(bool active){
		apUI.SetActive(active);
	}
	
	//TUTORIAL
	public void ShowTutorialArrow(){
		// Shows only the first arrow and hides the other four, the opposite of DisableArrows,
		// which hides all five.
		commonArrow2.SetActive(false);
		commonArrow2_orig.SetActive(false);
		commonArrow1.SetActive(true);
		commonArrow4_quest.SetActive(false);
		commonArrow5_training.SetActive(false);
	}
	
	public void DisableArrows(){
		commonArrow2.SetActive(false);
		commonArrow2_orig.SetActive(false);
		commonArrow1.SetActive(false);
		commonArrow4_quest.SetActive(false);
		commonArrow5_training.SetActive(false);
	}
	
	/// <summary>
	/// Shows or hides all six covers together, and copies the current achievement count text into
	/// the achievement cover's child label.
	/// </summary>
	public void CoverCommonUI(bool state){
		
		goCoinCover.SetActive(state);
		goAPCover.SetActive(state);
		goRubyCover.SetActive(state);
		goScrollCover.SetActive(state);
		goAchievementCover.SetActive(state);
		goAchievementCover.GetComponentInChildren<UILabel>().text = achievementCount.GetComponent<UILabel>().text;
		goMenuCover.SetActive(state);
	}
}
}
