using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using AssemblyCSharp;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Reflection;
using UnityEngine;
using Xunit;
using zalsario;

// settings, sound, assistant, pages, energy timers, achievements, notifications, ads, game events, testers, admin overlay
public class ShellTests : GameTest
{
	// the program entered as the player does up to a scene, whose settings button (one that turns, or the common bar's)
	// opens the settings window
	void OpenSettings (string scene, string button, int frames)
	{
		GameScenes.Enter (scene);
		Engine.Step (200);
		Click (button, frames);
		Assert.NotNull (Find ("ui_settings_ngui(Clone)"));
	}

	// the switch dragged to a side (1 off, 0 on) and let go
	static void Switch (float side)
	{
		Find ("ui_settings_ngui(Clone)/audioSwitch").GetComponent<UISlider> ().value = side;
		Click ("ui_settings_ngui(Clone)/audioSwitch");
	}

	// the switch turned off (its button sound not played, effects being off), on (the sound played on the effects
	// source, which takes the first two types) and off again; the music slider moved
	[Fact]
	public void SoundSwitchedOffIsSavedAndReadBackOnRestartAndTheVolumeSet ()
	{
		OpenSettings ("ui_hub", "ui_hub_ngui(Clone)/settingsButton", 40);
		var sound = Find ("main").transform.Find ("SoundManager").GetComponent<SoundView> ();
		Switch (1f);
		Assert.False (Get<IGameSettingsModel> ().effectsOn);
		Assert.False (sound.soundeff.isPlaying);
		Switch (0f);
		Assert.True (sound.soundeff.isPlaying);
		Assert.Equal ("BUTTON", sound.soundeff.clip.name);
		Switch (1f);
		Assert.False (Get<IGameSettingsModel> ().effectsOn);
		Assert.Equal (0, PlayerPrefs.GetInt ("isMusicOn"));
		Find ("ui_settings_ngui(Clone)/bgmSlider").GetComponent<UISlider> ().value = 0.25f;
		Assert.Equal (0.25f, Get<IGameSettingsModel> ().bgmVolume);

		Application.LoadLevel ("main");
		Engine.Step (30);
		Assert.False (Get<IGameSettingsModel> ().musicOn);
		Assert.False (Logged ("Exception"));
	}

	[Fact]
	public void QuitAsksYesNoAndTheAnswerReachesTheSettings ()
	{
		OpenSettings ("shop", "settingsBtn", 2);
		var yesNo = GameScenes.FieldOf<GameObject> (Object.FindObjectOfType<AssistantView> (), "assistantGO");
		Click ("ui_settings_ngui(Clone)/exitBtn");
		Assert.True (yesNo.activeSelf);
		Click ("yesNoDialogBox/noBtn");
		Assert.False (yesNo.activeSelf);
		Assert.False (Engine.HasQuit);

		Click ("ui_settings_ngui(Clone)/exitBtn");
		Click ("yesNoDialogBox/yesBtn");
		Assert.True (Engine.HasQuit);
		Assert.False (Logged ("Exception"));
	}

	// TELNOTIX: the lore plays while the bundles update and ends with them
	[Fact]
	public void TheLoreEndsWithTheBundleUpdate ()
	{
		string dir = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "zalsario-lore-" + System.Guid.NewGuid ().ToString ("N"));
		System.Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", dir);
		AssetBundleUpdaterMediator.runonce = true;
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Open ("main", 30);
		AssetBundleManager.useAssetBundles = true;
		string[] paths = AssetBundleDownloadList.Paths ();
		for (int i = 0; i < paths.Length; i++) {
			System.IO.File.WriteAllText (System.IO.Path.Combine (dir, paths [i]), "bundle");
			PlayerPrefs.SetInt (paths [i] + "_CRC", (int)AssetBundleDownloadList.OnlineVersions () [i]);
		}
		Application.LoadLevelAdditive ("assetbundle");
		Engine.Step (3);
		Assert.NotNull (Object.FindObjectOfType<LoreViewNew> ());
		Engine.Step (300);
		Assert.Null (Object.FindObjectOfType<LoreViewNew> ());
	}

	// the hub's panda shows the credits over the hidden common bar; a tap on the page closes it
	[Fact]
	public void ThePandaShowsTheCreditsAndATapClosesThem ()
	{
		GameScenes.Enter ("ui_hub");
		Engine.Step (150);
		Click ("ui_hub_ngui(Clone)/mascot");
		Assert.NotNull (Find ("main").transform.Find ("ui_credits_ngui(Clone)"));
		Assert.Null (Find ("ui_hub/ui_common_ngui(Clone)"));
		Click ("main/ui_credits_ngui(Clone)");
		Assert.Null (Find ("main").transform.Find ("ui_credits_ngui(Clone)"));
		Assert.NotNull (Find ("ui_hub/ui_common_ngui(Clone)"));
	}

	// MIRIZO: the title asks Chartboost for an interstitial; the stand-in's "failed to load" leaves none on screen, so the touch goes on
	[Fact]
	public void AnAdThatFailsToLoadLetsTheTitleTouchGoOn ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MIRIZO;
		Open ("main", 30);
		Assert.True (Logged ("didFailToLoadInterstitial: NoAdFound at location Default"));
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		Assert.Null (Find ("main/ui_game_sceen_ngui(Clone)"));
	}

	// the title's in-game ads forced on (its inspector switch): the ads page opens, has no event to show, closes, and the touch goes on
	[Fact]
	public void TheInGameAdsPageOpensOnTheTouchAndItsCloseLetsTheTouchGoOn ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MELRILOR;
		Open ("main", 60);
		var title = Find ("main/ui_game_sceen_ngui(Clone)");
		title.GetComponent<GameScreenView> ().forceInGameAds = true;
		int ended = 0;
		Get<OnEndIngameAdsSignal> ().AddListener (() => ended++);
		UICamera.Click (title);
		Assert.NotNull (Object.FindObjectOfType<IngameAdsView> ());
		Engine.Step (150);
		Assert.Equal (1, ended);
		Assert.Null (Object.FindObjectOfType<IngameAdsView> ());
		Assert.NotNull (Find ("ui_hub"));
	}

	// LANTEVIA, online: the title's touch opens the hub, whose common bar reports the player's current quest to Google Analytics
	[Fact]
	public void EnteringTheHubSendsTheCurrentQuestToGoogleAnalytics ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.LANTEVIA;
		LogIn ("ash");
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		Assert.Equal (new[] { "event CURRENT_QUEST:Enigmatic Spring Level: |CURRENT_QUEST||0" }, Find ("main/GAv3").GetComponent<GoogleAnalyticsV3> ().sent);
	}

	[Fact]
	public void APTimerRegainsAPointAfterItsIntervalAndCreditsPausedTime ()
	{
		Open ("main", 30);
		var player = Get<IPlayer> ();
		player.playerName = "ash";
		player.actionPoints = Player.MAX_AP - 3;
		Engine.FrameTime = 0.5f;
		Engine.Step (2 * Player.SECONDS_PER_AP_GAIN + 4);
		Assert.Equal (Player.MAX_AP - 2, player.actionPoints);

		Engine.ApplicationPause (true);
		Engine.Step (2 * Player.SECONDS_PER_AP_GAIN);
		Assert.Equal (Player.MAX_AP - 2, player.actionPoints);
		Find ("main").transform.Find ("AP Timer").GetComponent<APTimerView> ().SetTimeDate (Player.SECONDS_PER_AP_GAIN);
		Assert.Equal (Player.MAX_AP - 1, player.actionPoints);
	}

	// TELNOTIX (which starts the max-AP timer too), a pause shorter than a second: the AP, PP and max-AP timers run on
	[Fact]
	public void ABriefPauseLeavesTheTimersRunning ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Open ("main", 30);
		Engine.ApplicationPause (true);
		Engine.ApplicationPause (false);
		var main = Find ("main").transform;
		Assert.False (main.Find ("AP Timer").GetComponent<APTimerView> ().paused);
		Assert.False (main.Find ("PP Timer").GetComponent<PPTimerView> ().paused);
		Assert.False (main.Find ("MaxAP Timer").GetComponent<MaxAPTimerView> ().paused);
	}

	[Fact]
	public void EnergyReminderIsScheduledOnPauseOnlyWhenAPIsNotFull ()
	{
		Open ("main", 30);
		var notes = SA_Singleton<AndroidNotificationManager>.instance.scheduled;
		Engine.ApplicationPause (true);
		Assert.DoesNotContain (notes, n => n.message.StartsWith ("Energy is now full"));

		Engine.ApplicationPause (false);
		Get<IPlayer> ().actionPoints = Player.MAX_AP - 2;
		Engine.ApplicationPause (true);
		Assert.Contains (notes, n => n.message.StartsWith ("Energy is now full"));
	}

	// the App42 document of player "ash" in a collection
	static string Doc (string collection)
	{
		return Doc (collection, "playerName", "ash");
	}

	// the list's coin achievement (500) is counted from the player's coins; once done it counts towards "You Already"
	[Fact]
	public void CoinsEarnedCompleteAnAchievementThatIsSaved ()
	{
		LogIn ("ash");
		var apm = Get<IPlayeraAchievementsManager> ();
		int rich = System.Array.FindIndex (apm.GetAllAchievementData (), a => a.achievementDependency.Contains (ACHIEVEMENT_DEPENDENCY.GOLD));

		Get<IPlayer> ().IncreaseCoins (200);
		Assert.False (apm.GetAchievementPerIndex (rich).isDOne);
		Get<IPlayer> ().IncreaseCoins (300);
		Assert.True (apm.GetAchievementPerIndex (rich).isDOne);
		Assert.Equal (1, apm.GetAllAchievementData ().First (a => a.name == "You Already").questProgress);
		Assert.Equal (1, apm.GetNumberOfClaimableAchievements ());

		var saved = JsonFx.Json.JsonReader.Deserialize<AchievementItemForSreialization> (ObscuredPrefs.GetString (Networking.SEC_PLAYER_PREFS_ACHIEVEMENTS));
		Assert.True (saved.isDOne [rich]);
		Assert.True (JsonFx.Json.JsonReader.Deserialize<AchievementItemForSreialization> (Doc ("PlayerAchievements")).isDOne [rich]);

		// listed on the page the hub's icon opens; its claim pays the reward
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		UICamera.Click (Find ("ui_hub/ui_common_ngui(Clone)/achievementIcon"));
		Engine.Step (30);
		var item = Object.FindObjectsOfType<AchievementItem> ().Single (i => i.gameObject.activeInHierarchy && i.achievementName.text == "Rich");
		int coins = Get<IPlayer> ().coins;
		UICamera.Click (item.claimButton.gameObject);
		Engine.Step (5);
		Assert.Equal (coins + 100, Get<IPlayer> ().coins);
		// the page hides the common bar; its close brings it back
		Assert.Null (Find ("ui_hub/ui_common_ngui(Clone)"));
		Click ("ui_achievements_ngui(Clone)/closeBtn");
		Assert.Null (Object.FindObjectOfType<AchievementsView> ());
		Assert.NotNull (Find ("ui_hub/ui_common_ngui(Clone)"));
		Assert.False (Logged ("Exception:"));
	}

	// an event that has ended (by the server's clock) is dropped
	[Fact]
	public void TheHubFindsTheActiveGameEventOfAType ()
	{
		long now = Utilities.GetUTCTimeStampNow ();
		var storage = App42API.BuildStorageService ();
		foreach (var e in new[] { ("1", "Boss_Battle", now + 3600), ("2", "Boss_Battle", now - 60), ("3", "collect_n_relics_at_regions", now + 3600) })
			storage.InsertJSONDocument ("ZALSARIO", "GameEvents", "{\"eventId\":\"" + e.Item1 + "\",\"eventType\":\"" + e.Item2 + "\",\"timeStampStart\":\"" + (now - 7200) + "\",\"timeStampEnd\":\"" + e.Item3 + "\"}", new NetworkingStorageCallback ());
		LogIn ("ash");
		Click ("main/ui_game_sceen_ngui(Clone)", 150);

		var events = Get<IGameEventManager> ().GetActiveGameEvent ("Boss_Battle");
		Assert.Equal ("1", Assert.Single (events).eventId);
	}

	[Fact]
	public void AdminOverlayOpensOnEscapeInRichModeAndItsButtonsChangeAndSaveThePlayer ()
	{
		GameScenes.settings.RichMode = true;
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		var networking = LogIn ("ash");
		var player = Get<IPlayer> ();
		player.actionPoints = 0;
		GUI.QueueClick ("Get Energy");
		Engine.Step (2);
		Assert.Equal (0, player.actionPoints);

		Input.SetKey (KeyCode.Escape, true);
		Engine.Step (2);
		Input.SetKey (KeyCode.Escape, false);
		Assert.Equal (Player.MAX_AP, player.actionPoints);
		Assert.Equal (Player.MAX_AP, JsonFx.Json.JsonReader.Deserialize<Player> (Doc ("Player")).actionPoints);

		// its "Reset Progress" clears the progress kept on the device through the main scene's PlayerPrefsDelete
		Assert.True (ObscuredPrefs.HasKey (Networking.SEC_PLAYER_PREFS_PLAYER));
		GUI.QueueClick ("Reset Progress");
		Engine.Step (2);
		Assert.False (ObscuredPrefs.HasKey (Networking.SEC_PLAYER_PREFS_PLAYER));
		Assert.False (Logged ("Exception:"));
	}

	[Fact]
	public void NetworkingTesterCreatesAUserThroughItsButtons ()
	{
		Open ("networking_tester", 2);
		foreach (string label in new[] { "Play as Guest", "User", "Create User" })
			GUI.QueueClick (label);
		Engine.Step (3);
		string userLabel = GUI.Controls.Last (c => c.kind == "Label").label;
		foreach (string text in new[] { "(the result area takes the first)", "misty", "pw", "misty@x.y" })
			GUI.QueueText (userLabel, text);
		GUI.QueueClick ("Submit");
		Engine.Step (3);

		User created = null;
		var cb = new NetworkingUserCallback ();
		cb.OnNetworkingUserFinished += (r, d) => created = d as User;
		App42API.BuildUserService ().GetUser ("misty", cb);
		Engine.Step (1);
		Assert.Equal ("misty", created.userName);
		Assert.Contains (GUI.Controls, c => c.kind == "TextArea" && c.value.Contains ("misty"));
	}

	// the backend tester draws once the networking tester beside it has logged in; its echo call answers what was sent
	[Fact]
	public void BackendTesterCallsTheServerOnceTheTesterBesideItLoggedIn ()
	{
		Open ("backend_tester", 2);
		foreach (string label in new[] { "Play as Guest", "ping", "echo" }) {
			GUI.QueueClick (label);
			Engine.Step (2);
		}
		GUI.QueueText ("Param1", "hello");
		GUI.QueueClick ("Submit");
		Engine.Step (3);
		Assert.Contains (GUI.Controls, c => c.kind == "TextArea" && c.value.Contains ("\"Param1\":\"hello\""));
	}

	// the ZalsaRio tester runs online: a tap on its splash, a guest login that creates the player through the server's
	// code, a critter added, the player saved (a guest's save is kept in the guest prefs)
	[Fact]
	public void ZalsaRioTesterRunsOnline ()
	{
		Open ("zalsario_tester", 2);
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.SetKey (KeyCode.Mouse0, true);
		Engine.Step (2);
		Input.SetKey (KeyCode.Mouse0, false);
		foreach (string label in new[] { "Play as Guest", "Add Critter", "Save Player" }) {
			GUI.QueueClick (label);
			Engine.Step (3);
		}
		string guest = Singleton<NetworkingGO>.Instance.GetNetworkingInstance ().user.userName;
		Assert.NotNull (Doc (GameCollections.Player, "playerName", guest));
		Assert.Single (JsonFx.Json.JsonReader.Deserialize<Player> (PlayerPrefs.GetString (GuestData.GuestDataPrefix + "player")).critters);
	}
}
