using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using zalsario;

// title touch → EnterSceneTransitionSignal("ui_hub") → LoadMainContextNewCommand → ui_hub + hub_server → FinishedLoadingContextsSignal
// scene "assetbundle" → AssetBundleStartCommand → AssetBundleManager → AssetBundlesUpdatedSignal
public class HubTests : GameTest
{
	int finished;

	public HubTests()
	{
		AssetBundleUpdaterMediator.runonce = true;
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MELRILOR; // the brand that stays in the hub
	}

	// an online guest on the title screen (the guest button a cancelled Facebook sign-in shows), then the player's touch
	void EnterHubAsGuest()
	{
		GameScenes.settings.useNetworking = true;
		PlayerPrefs.SetInt("settingsFB", 1);
		Open("main", 30);
		Click("guestLoginButton", 2);
		Click("NetworkingMessage/yesBtn", 30);
		Get<FinishedLoadingContextsSignal>().AddListener(() => finished++);
		Get<IPlayer>().coins = 4321;
		Click("main/ui_game_sceen_ngui(Clone)", 150);
	}

	[Fact]
	public void TitleTouchLoadsTheHubAndSavesThePlayer()
	{
		EnterHubAsGuest();

		Assert.Equal(1, finished);
		Assert.Null(Find("main/ui_game_sceen_ngui(Clone)"));
		Assert.NotNull(Find("hub_server"));
		Assert.Equal("ui_hub", Get<IGameSettingsModel>().activeContext);
		Assert.Equal("main", Get<IGameSettingsModel>().previousContext);
		Assert.Contains("4321", PlayerPrefs.GetString(GuestData.GuestDataPrefix + "player"));
		Assert.Equal("4,321", Find("ui_hub/ui_common_ngui(Clone)/coinsLbl").GetComponent<UILabel>().text);
		Assert.False(Logged("Exception"));
	}

	// the shrine button turns; at the turn's end it leads to the shrine
	[Fact]
	public void HubButtonUnloadsTheHubForTheNextScene()
	{
		EnterHubAsGuest();
		Click("ui_hub/ui_hub_ngui(Clone)/shrineButton", 150);

		Assert.Null(Find("ui_hub"));
		Assert.Null(Find("hub_server"));
		Assert.NotNull(Find("shrine"));
		Assert.Equal(2, finished);
		Assert.Equal("shrine", Get<IGameSettingsModel>().activeContext);
	}

	// a named player's hub: the achievement icon shows its count of claimable achievements; the hub's "REWARD MANAGER"
	// button opens the daily rewards; no exception on the way
	[Fact]
	public void ANamedPlayersHubRunsCleanAndItsRewardButtonOpensTheDailyRewards()
	{
		LogIn("gus");
		Click("main/ui_game_sceen_ngui(Clone)", 150);
		Assert.Equal("0", Find("ui_hub/ui_common_ngui(Clone)").transform.Find("achievementCount").GetComponent<UILabel>().text);

		GUI.QueueClick("REWARD MANAGER");
		Engine.Step(5);
		Assert.NotNull(Find("main/ui_fb_daily_login(Clone)"));
		Assert.Null(Object.FindObjectOfType<DailyRewardTriggerView>());
		Assert.False(Logged("Exception:"));
	}

	// the main scene started offline, then the bundle scene with bundles on; AssetBundlesUpdatedSignal and ResetAppSignal counted
	int updated, resets;
	string dir;

	void OpenBundleScene(bool useBundles)
	{
		dir = Path.Combine(Path.GetTempPath(), "zalsario-hub-" + System.Guid.NewGuid().ToString("N"));
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
		Open("main", 30);
		AssetBundleManager.useAssetBundles = useBundles;
		Get<AssetBundlesUpdatedSignal>().AddListener(() => updated++);
		Get<ResetAppSignal>().AddListener(() => resets++);
	}

	void LoadBundleScene()
	{
		Application.LoadLevelAdditive("assetbundle");
		Engine.Step(300);
	}

	[Fact]
	public void BundlesOffSkipTheUpdater()
	{
		OpenBundleScene(false);
		LoadBundleScene();

		Assert.Equal(1, updated);
		Assert.Null(Object.FindObjectOfType<AssetBundleUpdaterView>());
	}

	[Fact]
	public void BundlesMatchingTheirCrcAreKeptAndStaleOnesDeleted()
	{
		OpenBundleScene(true);
		string[] paths = AssetBundleDownloadList.Paths();
		uint[] crcs = AssetBundleDownloadList.OnlineVersions();
		for (int i = 0; i < paths.Length; i++)
		{
			File.WriteAllText(Path.Combine(dir, paths[i]), "bundle");
			PlayerPrefs.SetInt(paths[i] + "_CRC", (int)crcs[i]);
		}
		File.WriteAllText(Path.Combine(dir, "ui_hub.unity3d"), "old");
		PlayerPrefs.SetInt("ui_hub.unity3d_CRC", 1);
		LoadBundleScene();

		Assert.Equal(1, updated);
		Assert.Equal(0, resets);
		Assert.False(File.Exists(Path.Combine(dir, "ui_hub.unity3d")));
		Assert.False(PlayerPrefs.HasKey("ui_hub.unity3d_CRC"));
		Assert.True(File.Exists(Path.Combine(dir, paths[0])));
		Assert.Null(Object.FindObjectOfType<AssetBundleUpdaterView>());
	}

	// the company's own deployment asks App42's uploads where a bundle is served; offline (App42 not set up) the bundle's own url is tried
	[Fact]
	public void FailedDownloadResetsTheAppToRetry()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.DEFAULT;
		OpenBundleScene(true);
		LoadBundleScene();

		Assert.True(Logged("wasn't able to download file : " + AssetBundleDownloadList.Paths()[0]));
		Assert.False(Logged("Exception"));
		Assert.Equal(1, resets);
		Assert.Equal(0, updated);
	}
}
