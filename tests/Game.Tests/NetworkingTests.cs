using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;
using zalsario;

// MainBootstrap (online) → InitializeNetworkSignal → InitialNetworkCommand → login prefab → player loaded → StartMainMenuSignal
public class NetworkingTests : GameTest
{
	int mainMenus;

	INetworking Net { get { return Get<INetworking> ("Networking"); } }

	void Start ()
	{
		GameScenes.settings.useNetworking = true;
		Open ("main", 1);
		Get<StartMainMenuSignal> ().AddListener (() => mainMenus++);
		Engine.Step (30);
	}

	// the create-user button opens the name prompt; the name typed in its field, its OK submits it
	void SubmitName (string name)
	{
		Click ("createNewUserButton", 2);
		Find ("ui_login_username_ngui(Clone)/textField").GetComponent<UIInput> ().value = name;
		Engine.Step (1);
		Click ("ui_login_username_ngui(Clone)/okButton", 30);
	}

	// the login shows its guest button once a Facebook sign-in is cancelled: the one the settings' Facebook button
	// asks for on the next start (settingsFB), which the stand-in cancels; the guest button, then the message's yes
	void LogInAsGuest ()
	{
		PlayerPrefs.SetInt ("settingsFB", 1);
		Start ();
		Click ("guestLoginButton", 2);
		Click ("NetworkingMessage/yesBtn", 30);
	}

	// the device resumes the game from a pause with no connection (the connection back right after): the game restarts
	static void ResumeOffline ()
	{
		Engine.ApplicationPause (true);
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.ApplicationPause (false);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	// what the game does to restart (MainBootstrap.ResetApp reloads the scene after 2 s), then the new start
	void Restart (System.Action reset)
	{
		var old = strange.extensions.context.impl.Context.firstContext;
		reset ();
		for (int i = 0; i < 200 && (strange.extensions.context.impl.Context.firstContext ?? old) == old; i++)
			Engine.Step ();
		mainMenus = 0;
		Get<StartMainMenuSignal> ().AddListener (() => mainMenus++);
		Engine.Step (30);
	}

	[Fact]
	public void GuestLoginKeepsThePlayerInTheGuestPrefsForTheNextStart ()
	{
		LogInAsGuest ();

		Assert.Equal (1, mainMenus);
		Assert.True (Networking.staticIsGuest);
		Assert.Null (Object.FindObjectOfType<LoginView> ());
		Assert.StartsWith (GuestData.GuestDataPrefix, Get<IPlayer> ().playerName);
		string guest = Get<IPlayer> ().playerName;
		Assert.Contains (guest, PlayerPrefs.GetString (GuestData.GuestDataPrefix + "player"));

		// a guest's save goes to the guest prefs; a new start logs the guest in again and reads it back, with the
		// tutorial state the title touch saved for the guest (not finished) over MainBootstrap's switch
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		Get<IPlayer> ().coins = 4321;
		Net.UpdatePlayer (Get<IPlayer> (), null);
		Restart (ResumeOffline);
		Assert.Equal (1, mainMenus);
		Assert.Equal (guest, Get<IPlayer> ().playerName);
		Assert.Equal (4321, Get<IPlayer> ().coins);
		Assert.False (Get<IGameSettingsModel> ().isTutorialFinished);
	}

	[Fact]
	public void NamedUserIsCreatedSavedAndReadBackAfterAReset ()
	{
		Start ();
		SubmitName ("alice");

		Assert.Equal (1, mainMenus);
		Assert.False (Networking.staticIsGuest);
		Assert.Equal ("alice", Get<IPlayer> ().playerName);
		// the ticker's clock is the server's (UTC seconds), fetched once logged in
		Assert.InRange (NetworkingOnlineTicker.runningServerTime - Utilities.GetUTCTimeStampNow (), -5, 5);
		// created by createnewplayer (no defense slots), given its 10 starter asparagus, validated (three slots) and
		// saved by UpdatePlayer; the tutorial flag from MainBootstrap's switch; achievements started from the list
		var saved = JsonFx.Json.JsonReader.Deserialize<Player> (Doc (GameCollections.Player, "playerName", "alice"));
		Assert.Equal (3, saved.defenseCritters.Length);
		Assert.Equal (10, saved.GetItemCountByTypeId ("food", FoodLookup.GetFoodIdByName ("asparagus").ToString ()));
		Assert.True (Get<IGameSettingsModel> ().isTutorialFinished);
		Assert.NotNull (Doc (GameCollections.PlayerAchievements, "playerName", "alice"));

		// a save, then the game's own restart without the device's cached copy: the session kept in the prefs
		// is restored and the player read back from the server
		Get<IPlayer> ().coins = 4321;
		Net.UpdatePlayer (Get<IPlayer> (), null);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey (Networking.SEC_PLAYER_PREFS_PLAYER);
		Restart (ResumeOffline);

		Assert.Equal (1, mainMenus);
		Assert.Null (Object.FindObjectOfType<LoginView> ());
		Assert.Equal ("alice", Get<IPlayer> ().playerName);
		Assert.Equal (4321, Get<IPlayer> ().coins);
	}

	[Fact]
	public void NameTakenByAnotherDeviceAsksForANameAgainWith3 ()
	{
		var created = new NetworkingUserCallback ();
		created.OnNetworkingUserFinished += (r, d) => { };
		App42API.BuildUserService ().CreateUser ("bob", "another device", "bob@elsewhere", created);
		Start ();
		int asked = -1;
		Net.OnNetworkingAskUsername += (res, data) => asked = res;
		SubmitName ("bob");

		Assert.Equal (3, asked);
		Assert.NotNull (Object.FindObjectOfType<LoginUsernameView> ());
		Assert.Equal (0, mainMenus);
		Assert.False (PlayerPrefs.HasKey ("SessionId"));
	}

	[Fact]
	public void ASavedSessionOfAnUnknownUserIsDroppedForALogin ()
	{
		PlayerPrefs.SetString ("SessionId", "gone");
		PlayerPrefs.SetString ("LoggedInUser", "ghost");
		Start ();

		Assert.NotNull (Object.FindObjectOfType<LoginView> ());
		Assert.False (PlayerPrefs.HasKey ("SessionId") || PlayerPrefs.HasKey ("LoggedInUser"));
	}

	[Fact]
	public void KickDisconnectsClearsTheSessionAndRestartsAtTheLogin ()
	{
		Start ();
		SubmitName ("carol");
		Assert.Equal ("carol", PlayerPrefs.GetString ("LoggedInUser"));

		Restart (() => {
			Get<NetworkingKickUserSignal> ().Dispatch ();
			UICamera.Click (Find ("NetworkingMessage/okBtn"));
		});

		Assert.False (PlayerPrefs.HasKey ("SessionId") || PlayerPrefs.HasKey ("LoggedInUser"));
		Assert.NotNull (Object.FindObjectOfType<LoginView> ());
		Assert.Equal (0, mainMenus);
	}

	// what callers unbox: (long) server time (RewardPageStartCommand, AP/PP timers), (string) critter type (ExtractCritterFromTokenCommand)
	[Fact]
	public void CustomCodeAnswersTheTypesCallersUnbox ()
	{
		Start ();
		SubmitName ("dan");
		object time = null, critter = null;
		Net.GetServerTime ((r, d) => time = d);
		Net.CreateNewCritterFromToken (Get<IPlayer> (), 1, (r, d) => critter = d);
		Engine.Step (1);

		Assert.IsType<long> (time);
		Assert.IsType<string> (critter);
		Assert.False (Net.isBusy);
	}

	// a call the server refuses is retried through the networking message, twice, then the player is told and the game restarts (error 7)
	[Fact]
	public void ARefusedCallIsRetriedThroughTheMessageThenEndsInError7 ()
	{
		Start ();
		SubmitName ("erin");
		int errors = 0, answers = 0, messages = 0;
		Net.OnNetworkingError += (code, data) => errors += code == 7 ? 1 : 0;
		Net.ReduceAP (string.Empty, 1, (r, d) => answers++);
		for (int i = 0; i < 4; i++) {
			Engine.Step (2);
			if (Find ("NetworkingMessage/okBtn") != null) {
				messages++;
				UICamera.Click (Find ("NetworkingMessage/okBtn"));
			}
		}

		Assert.Equal (3, messages);
		Assert.Equal (1, errors);
		Assert.Equal (0, answers);
	}

	// a new user's first rest in the camp (the hub's camp button, the rest button, the assistant's yes) earns
	// FinishedRestTutorial in the backend, whose answer the game takes without an exception
	[Fact]
	public void TheFirstRestEarnsItsAchievement ()
	{
		Start ();
		SubmitName ("alice");
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		Get<IPlayer> ().AddCritter ("Derp");
		Click ("ui_hub_ngui(Clone)/campButton", 150);
		Click ("camp/CampUI/restButton", 2);
		PressAssistant ("yesBtn");
		Engine.Step (120);

		var earned = new System.Collections.Generic.List<com.shephertz.app42.paas.sdk.csharp.achievement.Achievement> ();
		Net.GetUserAchievements ((r, d) => earned.AddRange ((System.Collections.Generic.IList<com.shephertz.app42.paas.sdk.csharp.achievement.Achievement>)d), (r, d) => { });
		Engine.Step ();
		Assert.Contains (earned, a => a.GetName () == "FinishedRestTutorial");
		Assert.DoesNotContain (Debug.Lines, l => l.StartsWith ("Exception:"));
	}
}
