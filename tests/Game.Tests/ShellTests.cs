using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using AssemblyCSharp;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Reflection;
using UnityEngine;
using Xunit;
using zalsario;

// Jobs 16, 24–29, 31: settings, sound, assistant, pages, energy timers, achievements, notifications, ads, game events, testers, admin overlay
public class ShellTests : GameTest
{
	// main, then the hub's UI context with a settings window opened in it
	SettingsView OpenSettings ()
	{
		Open ("main", 30);
		Application.LoadLevelAdditive ("ui_hub");
		Engine.Step (30);
		var go = new GameObject ("settings");
		go.transform.SetParent (Find ("ui_hub").transform, false);
		var view = go.AddComponent<SettingsView> ();
		GameScenes.Wire (view, 0);
		Engine.Step (2);
		return view;
	}

	[Fact]
	public void SoundSwitchedOffIsSavedAndReadBackOnRestart ()
	{
		var view = OpenSettings ();
		GameScenes.FieldOf<UISlider> (view, "audioSwitch").value = 1f;
		view.MusicOnOff ();
		Assert.False (Get<IGameSettingsModel> ().effectsOn);
		Assert.Equal (0, PlayerPrefs.GetInt ("isMusicOn"));

		Application.LoadLevel ("main");
		Engine.Step (30);
		Assert.False (Get<IGameSettingsModel> ().musicOn);
	}

	[Fact]
	public void QuitAsksYesNoAndTheAnswerReachesTheSettings ()
	{
		var view = OpenSettings ();
		var assistant = Object.FindObjectOfType<AssistantView> ();
		view.ClickExitGame ();
		Assert.True (GameScenes.FieldOf<GameObject> (assistant, "assistantGO").activeSelf);
		PressAssistant ("noBtn");
		Assert.False (GameScenes.FieldOf<GameObject> (assistant, "assistantGO").activeSelf);
		Assert.False (Engine.HasQuit);

		view.ClickExitGame ();
		PressAssistant ("yesBtn");
		Assert.True (Engine.HasQuit);
	}

	// the first two types play on the effects source, the rest on the other; none when effects are off
	[Fact]
	public void ASoundEffectPlaysItsTypesClipUnlessEffectsAreOff ()
	{
		Open ("main", 30);
		var sound = Find ("main").transform.Find ("SoundManager").GetComponent<SoundView> ();
		SoundMediator.soundEffectSingleton.Dispatch (SOUND_TYPES.SHOP_PURCHASE);
		Assert.True (sound.gfx.isPlaying);
		Assert.Equal ("SHOP_PURCHASE", sound.gfx.clip.name);

		Get<IGameSettingsModel> ().effectsOn = false;
		SoundMediator.soundEffectSingleton.Dispatch (SOUND_TYPES.BUTTON);
		Assert.False (sound.soundeff.isPlaying);
	}

	// TELNOTIX: the lore plays while the bundles update and ends with them; the credits open and close by their signals
	[Fact]
	public void TheLoreEndsWithTheBundleUpdateAndTheCreditsCloseOnTheirSignal ()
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

		Get<OnShowCreditsPageSignal> ().Dispatch ();
		Engine.Step (2);
		Assert.NotNull (Find ("main").transform.Find ("ui_credits_ngui(Clone)"));
		Get<OnHideCreditsPageSignal> ().Dispatch ();
		Engine.Step (2);
		Assert.Null (Find ("main").transform.Find ("ui_credits_ngui(Clone)"));
	}

	// MIRIZO: the title asks Chartboost for an interstitial; the stand-in's "failed to load" leaves none on screen, so the touch goes on
	[Fact]
	public void AnAdThatFailsToLoadLetsTheTitleTouchGoOn ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MIRIZO;
		Open ("main", 30);
		Assert.True (Logged ("didFailToLoadInterstitial: NoAdFound at location Default"));
		UICamera.Click (Find ("main/ui_game_sceen_ngui(Clone)"));
		Engine.Step (150);
		Assert.Null (Find ("main/ui_game_sceen_ngui(Clone)"));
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

	[Fact]
	public void CoinsEarnedCompleteAnAchievementThatIsSaved ()
	{
		var lookup = Resources.Load<GameObject> ("AchievementLookUpPrefab").GetComponent<AchievementListLookUp> ();
		lookup.achievementData = lookup.achievementData.Append (new AchievementData { name = "Rich", maxQuestProgress = 500,
			rewardQuantity = new RewardAndQuantity[0], achievementDependency = new[] { ACHIEVEMENT_DEPENDENCY.GOLD } }).ToArray ();
		LogIn ("ash");
		var apm = Get<IPlayeraAchievementsManager> ();
		int rich = System.Array.FindIndex (apm.GetAllAchievementData (), a => a.name == "Rich");

		Get<IPlayer> ().IncreaseCoins (200);
		Assert.False (apm.GetAchievementPerIndex (rich).isDOne);
		Get<IPlayer> ().IncreaseCoins (300);
		Assert.True (apm.GetAchievementPerIndex (rich).isDOne);

		var saved = JsonFx.Json.JsonReader.Deserialize<AchievementItemForSreialization> (ObscuredPrefs.GetString (Networking.SEC_PLAYER_PREFS_ACHIEVEMENTS));
		Assert.True (saved.isDOne [rich]);
		Assert.True (JsonFx.Json.JsonReader.Deserialize<AchievementItemForSreialization> (Doc ("PlayerAchievements")).isDOne [rich]);
	}

	[Fact]
	public void TheHubFindsTheActiveGameEventOfAType ()
	{
		long now = Utilities.GetUTCTimeStampNow ();
		var storage = App42API.BuildStorageService ();
		foreach (var e in new[] { ("1", "Boss_Battle", now + 3600), ("3", "collect_n_relics_at_regions", now + 3600) })
			storage.InsertJSONDocument ("ZALSARIO", "GameEvents", "{\"eventId\":\"" + e.Item1 + "\",\"eventType\":\"" + e.Item2 + "\",\"timeStampStart\":\"" + (now - 7200) + "\",\"timeStampEnd\":\"" + e.Item3 + "\"}", new NetworkingStorageCallback ());
		LogIn ("ash");
		Application.LoadLevelAdditive ("ui_hub");
		Engine.Step (30);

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
}
