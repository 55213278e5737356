using UnityEngine;
using Xunit;
using zalsario;

// scene "main" → MainBootstrap → MainContext → StartSignal → MainStartCommand → title screen
public class StartTests : GameTest
{
	[Fact]
	public void OfflineStartShowsTheTitleScreen()
	{
		bool mainMenu = false;
		Open("main", 1);
		Get<StartMainMenuSignal>().AddListener(() => mainMenu = true);
		Engine.Step(30);

		var title = Find("main").transform.Find("ui_game_sceen_ngui(Clone)");
		Assert.NotNull(title);
		Assert.True(mainMenu);
		Assert.Equal("main", Get<IGameSettingsModel>().activeContext);
		Assert.Equal(1000, Get<IPlayer>().coins);
	}

	[Fact]
	public void OnlineStartAsksForALogin()
	{
		GameScenes.settings.useNetworking = true;
		Open("main", 30);

		Assert.NotNull(Find("ui_login_ngui(Clone)"));
		Assert.True(Logged("ASK LOGIN"));
	}
}
