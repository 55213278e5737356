using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;
using zalsario;

// Job 2: MainBootstrap (online) → InitializeNetworkSignal → InitialNetworkCommand → login prefab → player loaded → StartMainMenuSignal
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

	// the create-user button opens the name prompt; its OK submits the typed name
	void SubmitName (string name)
	{
		Object.FindObjectOfType<LoginView> ().OnClickCreateUser ();
		Engine.Step (2);
		var view = Object.FindObjectOfType<LoginUsernameView> ();
		view.textField.value = name;
		view.OnClickSubmitUsername ();
		Engine.Step (30);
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
		Start ();
		Object.FindObjectOfType<LoginView> ().OnClickLoginGuest ();
		Engine.Step (2);
		Object.FindObjectOfType<NetworkingMessageView> ().OnPressYes ();
		Engine.Step (30);

		Assert.Equal (1, mainMenus);
		Assert.True (Networking.staticIsGuest);
		Assert.Null (Object.FindObjectOfType<LoginView> ());
		Assert.StartsWith (GuestData.GuestDataPrefix, Get<IPlayer> ().playerName);
		string guest = Get<IPlayer> ().playerName;
		Assert.Contains (guest, PlayerPrefs.GetString (GuestData.GuestDataPrefix + "player"));

		// a guest's save goes to the guest prefs; a new start logs the guest in again and reads it back
		Get<IPlayer> ().coins = 4321;
		Net.UpdatePlayer (Get<IPlayer> (), null);
		Restart (() => Get<ResetAppSignal> ().Dispatch ());
		Assert.Equal (1, mainMenus);
		Assert.Equal (guest, Get<IPlayer> ().playerName);
		Assert.Equal (4321, Get<IPlayer> ().coins);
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
		// created by createnewplayer (no defense slots), validated (three slots) and saved by UpdatePlayer
		Assert.Equal (3, JsonFx.Json.JsonReader.Deserialize<Player> (Doc (GameCollections.Player, "playerName", "alice")).defenseCritters.Length);
		Assert.NotNull (Doc (GameCollections.PlayerAchievements, "playerName", "alice"));

		// a save, then the game's own restart without the device's cached copy: the session kept in the prefs
		// is restored and the player read back from the server
		Get<IPlayer> ().coins = 4321;
		Net.UpdatePlayer (Get<IPlayer> (), null);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey (Networking.SEC_PLAYER_PREFS_PLAYER);
		Restart (() => Get<ResetAppSignal> ().Dispatch ());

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
			Object.FindObjectOfType<NetworkingMessageView> ().OnPressOK ();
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
			var message = Object.FindObjectOfType<NetworkingMessageView> ();
			if (message != null && message.gameObject.activeSelf) {
				messages++;
				message.OnPressOK ();
			}
		}

		Assert.Equal (3, messages);
		Assert.Equal (1, errors);
		Assert.Equal (0, answers);
	}
}
