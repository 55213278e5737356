// The hub's part of the scene and prefab tables: the main scene's energy timers, the common UI and the hub panel
// that UIStartCommand instantiates, the settings window they open, their buttons and tweens wired to the views'
// handlers as the inspector does; the hub's daily reward trigger.
using System;
using System.Collections.Generic;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddHub ()
	{
		// MainStartCommand activates these once the themes are loaded
		SceneChild ("main", "AP Timer", false, typeof(APTimerView), typeof(APTimerCheckOnPause));
		SceneChild ("main", "PP Timer", false, typeof(PPTimerView), typeof(PPTimerCheckOnPause));
		SceneChild ("main", "MaxAP Timer", false, typeof(MaxAPTimerView), typeof(MaxAPTimerCheckOnPause));
		// AssetBundleStartCommand's updater, when bundles are on
		Prefab ("ui_assetbundle_ngui", typeof(UIPanel), typeof(AssetBundleUpdaterView));
		Prefab ("ui_common_ngui", go => {
			go.tag = "commonui";
			var view = go.GetComponent<CommonHubView> ();
			Field (view, "settingsUI", Resources.Load<GameObject> ("ui_settings_ngui"));
			// the achievement icon opens the achievements page; its count label shows the claimable ones
			foreach (GameObject label in new[] { view.achievementCount, view.apTimer, view.maxApTimer })
				label.AddComponent<UILabel> ();
			Button (view.achievementIcon.gameObject, view.ClickAchievement);
			go.transform.Find ("notifScrollButton").gameObject.AddComponent<Animator> ();
			go.transform.Find ("finalUI").gameObject.AddComponent<Animator> ();
			// the AP timer labels init finds by name
			foreach (string name in new[] { "apTimerLabel", "maxapTimerLabel" }) {
				GameObject label = new GameObject (name);
				label.transform.SetParent (go.transform, false);
				label.AddComponent<UILabel> ();
			}
			// the bottom bar: its buttons sit three levels under the bar the view shows and hides
			Transform bar = new GameObject ("bottomBar").transform, grid = new GameObject ("grid").transform, anchor = new GameObject ("anchor").transform;
			bar.SetParent (go.transform, false);
			anchor.SetParent (bar, false);
			grid.SetParent (anchor, false);
			foreach (string name in new[] { "homeBtn", "shopBtn", "stableBtn", "settingsBtn", "backBtn" })
				go.transform.Find (name).SetParent (grid, false);
			Button (go, "bottomBar/anchor/grid/homeBtn", view.OnClickHome, false);
			Button (go, "bottomBar/anchor/grid/shopBtn", view.OnClickShop, false);
			Button (go, "bottomBar/anchor/grid/stableBtn", view.OnClickStable, false);
			Button (go, "bottomBar/anchor/grid/settingsBtn", view.OnClickSettings, false);
			Button (go, "bottomBar/anchor/grid/backBtn", view.OnClickBack, false);
			Button (go, "shrineButton", view.OnClickShrine, false);
			Button (go, "trainingButton", view.OnClickTraining, false);
			Button (go, "questButton", view.OnClickQuest, false);
			// the arena button (for TELNOTIX and MIRIZO the collection: the bestiary)
			Button (Blanks (go, "arenaButton", 1) [0], view.OnClickArena);
		}, typeof(CommonHubView));
		Prefab ("ui_hub_ngui", go => {
			go.tag = "ngui";
			var view = go.GetComponent<StartLevelPanelView> ();
			go.transform.Find ("mascot").gameObject.AddComponent<Animator> ();
			Button (view.mascot, view.ClickPanda); // the panda mascot shows the credits
			view.settingsins = Resources.Load<GameObject> ("ui_settings_ngui");
			Button (go, "campButton", view.OnClickCamp);
			Button (go, "questButton", view.OnClickQuestButton);
			Button (go, "shrineButton", view.OnClickShrineButton);
			Button (go, "pvpButton", view.OnClickPVPButton);
			Button (go, "shopButton", view.OnClickShop);
			Button (go, "storageButton", view.OnClickStorage);
			Button (go, "settingsButton", view.OnClickSettings);
			// the shrine and settings buttons go on when their turn ends
			EventDelegate.Add (go.transform.Find ("shrineButton").GetComponent<TweenRotation> ().onFinished, view.OnFinishShrineTween);
			EventDelegate.Add (go.transform.Find ("settingsButton").GetComponent<TweenRotation> ().onFinished, view.OnFinishSettingsTween);
		}, typeof(StartLevelPanelView));
		// the settings window both hubs' settings buttons open: the sound switch, the volume sliders, its buttons
		Prefab ("ui_settings_ngui", go => {
			var view = go.GetComponent<SettingsView> ();
			Button (FieldOf<UISlider> (view, "audioSwitch").gameObject, view.MusicOnOff);
			EventDelegate.Add (FieldOf<UISlider> (view, "bgmSlider").onChange, view.OnBGMSliderChange);
			EventDelegate.Add (FieldOf<UISlider> (view, "sfxSlider").onChange, view.OnSFXSliderChange);
			Button (FieldOf<GameObject> (view, "logoutBtn"), view.ClickLogout);
			Button (FieldOf<GameObject> (view, "fbLogin"), view.SettingsFBLogIn);
			Button (Blanks (go, "exitBtn", 1) [0], view.ClickExitGame);
			Button (Blanks (go, "faqBtn", 1) [0], view.ClickFAQ);
			Button (Blanks (go, "closeBtn", 1) [0], view.ClickClose);
		}, typeof(SettingsView));
		// the hub's daily reward trigger (its OnGUI button)
		SceneChild ("ui_hub", "DailyRewardTrigger", true, typeof(DailyRewardTriggerView));
	}

	// an NGUI button under a prefab: its click runs the handler (the hub panel's buttons also turn, by a TweenRotation)
	static void Button (GameObject prefab, string name, EventDelegate.Callback onClick, bool tween = true)
	{
		Button (prefab.transform.Find (name).gameObject, onClick, tween);
	}

	static void Button (GameObject button, EventDelegate.Callback onClick, bool tween = false)
	{
		button.AddComponent<BoxCollider> ();
		if (tween)
			button.AddComponent<TweenRotation> ().enabled = false;
		EventDelegate.Add (button.AddComponent<UIButton> ().onClick, onClick);
	}

	// the hub panel's button for each scene it leads to
	public static readonly Dictionary<string, string> hubButtons = new Dictionary<string, string> { { "shop", "shopButton" }, { "shrine", "shrineButton" }, { "stable", "storageButton" }, { "camp", "campButton" }, { "quest", "questButton" } };

	// the common bar's button for each scene, in the camp, where a brand's hub goes on to it (TELNOTIX, MIRIZO)
	public static readonly Dictionary<string, string> commonButtons = new Dictionary<string, string> { { "shop", "bottomBar/anchor/grid/shopBtn" }, { "stable", "bottomBar/anchor/grid/stableBtn" }, { "quest", "questButton" }, { "shrine", "shrineButton" }, { "bestiary", "arenaButton" } };

	// the host's way into a scene other than "main" (whose bootstraps need main's context): the program starts, then
	// goes on from its title
	public static void Enter (string scene)
	{
		Open ("main");
		Engine.Step (60);
		FromTitle (scene);
	}

	// the player touches the title, which leads to the hub, and from there presses the hub's button for the scene (for a
	// brand whose hub goes on to the camp, the camp's common bar's button); a scene with no button there is entered by
	// the signal a button sends
	public static void FromTitle (string scene)
	{
		GameObject title = GameObject.Find ("main/ui_game_sceen_ngui(Clone)");
		if (title != null)
			UICamera.Click (title);
		if (scene == "ui_hub")
			return;
		Engine.Step (150);
		GameObject button = hubButtons.ContainsKey (scene) ? GameObject.Find ("ui_hub_ngui(Clone)/" + hubButtons [scene]) : null;
		if (button == null && GameObject.Find ("ui_hub_ngui(Clone)") == null) {
			Engine.Step (50);
			if (scene == "camp")
				return;
			button = commonButtons.ContainsKey (scene) ? GameObject.Find ("camp/common/ui_common_ngui(Clone)/" + commonButtons [scene]) : null;
		}
		if (button != null) {
			UICamera.Click (button);
			return;
		}
		var main = (strange.extensions.context.impl.MVCSContext)strange.extensions.context.impl.Context.firstContext;
		main.injectionBinder.GetInstance<EnterSceneTransitionSignal> ().Dispatch (scene, false);
	}
}
