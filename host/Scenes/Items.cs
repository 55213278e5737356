// Items and care: the shop's panels (categories, item window with its item card, quantity window), the shrine's
// panels, the storage, the bestiary, the camp's and the feed scene's views, as their prefabs and scenes hold them.
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddItems ()
	{
		// the main scene's sound player (SoundMediator hands its signal on as soundEffectSingleton): a clip per sound type
		SceneChild ("main", "SoundManager", true, go => go.GetComponent<SoundView> ().sfx = Enum.GetValues (typeof(SOUND_TYPES)).Cast<SOUND_TYPES> ()
			.Select (t => new AudioClip { name = t.ToString (), length = 0.5f }).ToArray (), typeof(SoundView));
		// the shop: its four category sleeves (gems, critters and food tapped open their items), and the slot machine
		// (levers pulled by a tap, reels holding a child per prize)
		Prefab ("ui_shop_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<ShopUIView> ();
			var sleeves = Blanks (go, new[] { "gemsSleeve", "crittersSleeve", "foodSleeve", "sleeve3" });
			Field<GameObject[]> (view, "shopMenu", sleeves);
			Button (sleeves [0], view.OnClickGems);
			Button (sleeves [1], view.OnClickCritters);
			Button (sleeves [2], view.OnClickFood);
		}, typeof(ShopUIView));
		Prefab ("NewUI/ShopMachineUI", go => {
			var view = go.GetComponent<ShopMachineUIView> ();
			foreach (string lever in new[] { "goCoinLever", "goRubyLever" })
				go.transform.Find (lever).gameObject.AddComponent<Animator> ();
			Button (go, "goCoinLever", view.PullCoinLever, false);
			Button (go, "goRubyLever", view.PullRubyLever, false);
			Field (view, "rubyItems", Blanks (go, view.rubyProbabilities.Keys));
			Field (view, "coinItems", Blanks (go, view.coinProbabilities.Keys));
		}, typeof(ShopMachineUIView));
		// the item window: its grid sits in the scroll view; the item card it clones has the card's parts, its front a buy
		// button; its close button runs the window's (private) Close
		Prefab ("ui_shop_window_ngui", go => {
			go.tag = "shopui";
			var view = go.GetComponent<ShopWindowView> ();
			Button (Blanks (go, "closeBtn", 1) [0], (EventDelegate.Callback)Delegate.CreateDelegate (typeof(EventDelegate.Callback), view, "Close"));
			view.gridParent.transform.SetParent (view.scrollView.transform, false);
			var card = view.itemSold.AddComponent<ShopItemUI> ();
			Wire (card, 0);
			Button (Blanks (card.frontItems, "buyBtn", 1) [0], card.OnClickBuyBtn);
		}, typeof(ShopWindowView));
		// the shrine: its panel (its skip and back buttons), the token scroll (a grid), a token, the naming panel
		Prefab ("ui_shrine_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<ShrineUIView> ();
			Button (view.skipAnimButton, view.OnSkipGetAnimation);
			Button (Blanks (go, "backBtn", 1) [0], view.OnClickBack);
			view.token3DModel.AddComponent<Renderer> ();
			var bg = Blanks (go, new[] { "ShrineBG" }) [0];
			Blanks (bg, new[] { "ground_shad" }) [0].AddComponent<SpriteRenderer> (); // under ShrineBG, the one part the wait leaves active
			// ShrineBG's animator: the wait's trigger takes it to its loop, where the shrine shows its skip button
			UnityEngine.Object.DestroyImmediate (view.bgAnim.gameObject);
			view.bgAnim = bg.AddComponent<Animator> ();
			bg.AddComponent<AnimatorTrigger> ().Set ("do_wait_intro", "shrine_looping");
			view.critterFadeMaterial = new Material (Shader.Find ("Unlit/Transparent"));
			// the orthographic camera the tokens scale by, and the window a token is dropped on
			view.shrineCam.name = "OrthoCamera";
			Blanks (go, new[] { "Window" }) [0].AddComponent<BoxCollider> ();
		}, typeof(ShrineUIView));
		// the token scroll: its grid (centring the token clicked) in a scroll view, two levels under the widget
		Prefab ("ui_endless_scroll_ngui", go => {
			var scroll = Blanks (go, new[] { "ScrollView" }) [0];
			scroll.AddComponent<UIPanel> ();
			scroll.AddComponent<UIScrollView> ();
			var grid = Blanks (scroll, new[] { "grid" }) [0];
			grid.AddComponent<UIGrid> ();
			grid.AddComponent<UICenterOnChild> ();
		});
		Prefab ("Shrine/ShrineToken", typeof(UISprite), typeof(BoxCollider), typeof(ShrineTokenView), typeof(ShrineTokenScroll), typeof(ShrineTokenDragController));
		Prefab ("ui_shrine_name_critt", go => {
			go.tag = "namethatcrittertag";
			var view = go.GetComponent<ShrineNameCritterView> ();
			Button (view.okButton.gameObject, view.OnPressOk);
			view.lastInput.label = view.critterName; // the name typed shows in (and is read from) the critter's name label
		}, typeof(ShrineNameCritterView));
		Prefab ("ui_shop_buy_qty", go => {
			var view = go.GetComponent<ItemQuantityView> ();
			Button (view.okButton.gameObject, view.OnClickOk);
			Button (Blanks (go, "plusBtn", 1) [0], view.OnClickPlus);
			Button (Blanks (go, "minusBtn", 1) [0], view.OnClickMinus);
			Button (Blanks (go, "closeBtn", 1) [0], view.OnClose);
			view.itemCountTextBox.label = view.itemCountTextBox.gameObject.AddComponent<UILabel> ();
		}, typeof(ItemQuantityView));
		// the storage: three tab grids and their tab buttons; the critter slot (name, five stars) and the item card it
		// clones, each a button; the cover the critter profile dims once its critter shows
		Prefab ("ui_storage_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<StorageUIView> ();
			Blanks (go, "cover", 1) [0].AddComponent<UISprite> ();
			view.grids = Blanks (go, "grid", 3);
			view.tabButtons = Blanks (go, new[] { "crittersTab", "consumablesTab", "miscTab" });
			foreach (var tab in view.tabButtons)
				tab.AddComponent<UISprite> ();
			Button (view.tabButtons [0], view.OnClickCritters);
			Button (view.tabButtons [1], view.OnClickConsumables);
			Button (view.tabButtons [2], view.OnClickMisc);
			foreach (var grid in view.grids)
				grid.AddComponent<UIGrid> ();
			var slot = view.critterItemGO.AddComponent<StorageCritterItem> ();
			Field (slot, "storageView", view);
			Wire (slot, 0);
			Button (slot.gameObject, slot.OnClickCritterBtn);
			Blanks (FieldOf<GameObject> (slot, "starsParent"), "star", 5).ToList ().ForEach (s => s.AddComponent<UISprite> ());
			var card = view.storageItemGO.AddComponent<StorageItem> ();
			Field (card, "storageView", view);
			Wire (card, 0);
			Button (card.gameObject, card.ClickItem);
		}, typeof(StorageUIView));
		// the bestiary: a grid, tab cover, scroll system and drag camera per star tab; the critter card (a button) it clones
		Prefab ("ui_bestiary_ngui_new", go => {
			go.tag = "ngui";
			var view = go.GetComponent<BestiaryUIViewTG> ();
			view.grids = Blanks (go, "grid", 3);
			view.tabCovers = Blanks (go, "tabCover", 3);
			view.scrollSystems = Blanks (go, "scrollSystem", 3);
			view.uiDragCameras = Blanks (go, "dragCamera", 3).Select (c => c.AddComponent<UIDraggableCamera> ()).ToArray ();
			foreach (var grid in view.grids)
				grid.AddComponent<UIGrid> ();
			view.critterItemGO.AddComponent<UIDragCamera> ();
			var card = view.critterItemGO.AddComponent<BestiaryCritterItem> ();
			Field (card, "bestiaryView", view);
			Wire (card, 0);
			Button (card.gameObject, card.OnClickCritterBtn);
			Button (Blanks (go, "backBtn", 1) [0], view.OnClickBack);
		}, typeof(BestiaryUIViewTG));
		// the critter profile window: two tabs, five rarity stars, skill icons, their cards and names; the bars the
		// bestiary hides sit in their own frames; its remove button frees the critter, its close button closes it
		Prefab ("ui_common_critter_profile_window_ngui", go => {
			go.tag = "critterprofileui";
			var view = go.GetComponent<CritterProfileView> ();
			Button (view.removeCritterButton, view.OnClickRemove);
			Button (Blanks (go, "closeBtn", 1) [0], view.CloseButton);
			view.tabs = Blanks (go, "tab", 2);
			foreach (var tab in view.tabs)
				tab.AddComponent<BoxCollider> ();
			Blanks (view.rarityGrid.gameObject, "star", 5).ToList ().ForEach (s => s.AddComponent<UISprite> ());
			view.critterSkills = Blanks (go, "skill", 4).Select (c => c.AddComponent<UISprite> ()).ToArray ();
			view.critterSkillsDesc = Blanks (go, "skillDesc", 4).Select (c => { Wire (c.AddComponent<CritterSkillDescUI> (), 0); return c.AddComponent<UISprite> (); }).ToArray ();
			view.skills = Blanks (go, "skillName", 4).Select (c => c.AddComponent<UILabel> ()).ToArray ();
			Action<Transform> frame = part => part.SetParent (Blanks (part.parent.gameObject, new[] { part.name + "Frame" }) [0].transform, false);
			frame (view.newStressProgBar.transform);
			frame (view.newHungerProgBar.transform);
			frame (view.goMaturityBGParent.transform);
			frame (view.goMaturityBGParent.transform.parent);
		}, typeof(CritterProfileView));
		// the camp and the feed scene: the camp's buttons, the feeding panel (its food scroll holding a grid, the critter's
		// spot, the collider food is dropped on, its close button), and in each the assistant
		// (the camp's UI holds a training button a stat and the rest button)
		SceneChild ("camp", "CampUI", true, go => {
			var view = go.GetComponent<CampUIViewTG> ();
			foreach (string stat in new[] { "vit", "str", "int", "agi" })
				Button (Blanks (go, stat + "Button", 1) [0], () => view.OnClickTrain (stat));
			Button (Blanks (go, "restButton", 1) [0], view.OnClickRest);
		}, typeof(CampUIViewTG));
		SceneChild ("feed", "FeedUI", true, go => {
			var view = go.GetComponent<FeedUIView> ();
			new GameObject ("grid").AddComponent<UIGrid> ().transform.SetParent (view.foodScrollGO.transform, false);
			view.feedCollider = view.critterGO.AddComponent<BoxCollider> ();
			Button (Blanks (go, "closeBtn", 1) [0], view.OnCloseBtn);
		}, typeof(FeedUIView));
		foreach (string scene in new[] { "camp", "feed" })
			SceneChild (scene, "assistant", true, go => UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("ui_assistant_ngui")).transform.SetParent (go.transform, false));
		// the camp holds the common bar, its way to the hub and, for TELNOTIX and MIRIZO, to the shop, quest, shrine and bestiary
		SceneChild ("camp", "common", true, go => UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("ui_common_ngui")).transform.SetParent (go.transform, false));
		// a food in the feed scroll
		Prefab ("Feed/Feed", typeof(UISprite), typeof(FeedView), typeof(FeedItemScript), typeof(FeedDragController));
		// the daily login reward: the window holds the parent its cards are dealt under (a shuffle animation); a card
		// (its own prefab, as the window's inspector points at one), tapped, flips, shows its prize and pops the item received
		Prefab ("ui_fb_daily_login", go => {
			var parent = Blanks (go, new[] { "RewardItemParent" }) [0];
			parent.AddComponent<Animator> ();
			parent.AddComponent<ShuffleItems> ().shuffle = new AnimationClip ();
			go.GetComponent<FacebookManagerView> ().rewardItem = Resources.Load<GameObject> ("Reward/RewardItem");
		}, typeof(FacebookManagerView));
		Prefab ("Reward/RewardItem", go => {
			var card = go.GetComponent<RewardItemUI> ();
			EventDelegate.Add (go.AddComponent<UIButton> ().onClick, card.OnClickBtn);
			var result = FieldOf<GameObject> (card, "itemResultGO");
			new GameObject ("sprite").AddComponent<UISprite> ().transform.SetParent (result.transform, false);
			result.AddComponent<ItemResult> ();
		}, typeof(UISprite), typeof(BoxCollider), typeof(RewardItemUI));
		// the critter status notice: its window, backdrop and camera hidden until a status comes
		Prefab ("ui_notification_ngui", go => {
			var view = go.GetComponent<CritterNotificationView> ();
			foreach (var part in new[] { view.window, view.backDrop, view.assignedCamera })
				part.SetActive (false);
		}, typeof(CritterNotificationView));
	}
}

// What an AnimatorController's transition on a trigger does in the engine: the trigger set moves the Animator to the state
public class AnimatorTrigger : MonoBehaviour
{
	public string trigger, state;

	public void Set (string trigger, string state)
	{
		this.trigger = trigger;
		this.state = state;
	}

	void Update ()
	{
		Animator anim = GetComponent<Animator> ();
		if (anim.GetBool (trigger)) {
			anim.ResetTrigger (trigger);
			anim.Play (state);
		}
	}
}
