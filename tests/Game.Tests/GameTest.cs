using System;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using zalsario;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew on a fresh engine, backend and prefs, as the host does.
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zalsario-tests"));
		Engine.Reset();
		App42Store.Reset();
		Networking.staticIsGuest = false;
		Networking.CorporateSettings = default(CORPORATE_SETTINGS);
		MainBootstrap.mainBootStrap = null;
		Facebook.FB.UserId = null;
		GameScenes.settings = new GameScenes.Settings();
		GameScenes.Register();
	}

	// opens a scene and runs frames
	protected void Open(string scene, int frames = 30)
	{
		GameScenes.Open(scene);
		Engine.Step(frames);
	}

	// an online start, then the player logged in under a new name
	protected INetworking LogIn(string name)
	{
		GameScenes.settings.useNetworking = true;
		Open("main", 30);
		var networking = Get<INetworking>("Networking");
		networking.LoginUsername(name);
		Engine.Step(60);
		return networking;
	}

	// what the first context's injector holds
	protected T Get<T>(string name = null)
	{
		var binder = ((MVCSContext)Context.firstContext).injectionBinder;
		return name == null ? binder.GetInstance<T>() : (T)binder.GetInstance<T>(name);
	}

	protected static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	// the player presses the NGUI button at path, then frames pass; nothing drawn over it may take the touch (the host's rule)
	protected static void Click(string path, int frames = 2)
	{
		Assert.False(Program.Covered(Find(path)), path + " is covered");
		UICamera.Click(Find(path));
		Engine.Step(frames);
	}

	// in the hub (or where questButton lies): the player given a critter of this type, trained to outlast any stage's battle,
	// and region 1 reached up to this stage (the ones before it won); then the quest button pressed
	protected IPlayer ToTheQuest(int stage, string critter = "Derp", string questButton = "ui_hub/ui_hub_ngui(Clone)/questButton")
	{
		var player = Get<IPlayer>();
		var trained = Utilities.CreateCritter(1, critter);
		trained.IncreaseHP(50000);
		Utilities.AddCritterToPlayer(player, trained);
		player.questProgress = QuestConfig.VerifyAndFixQuestProgress(new int[0][]);
		player.questProgress[0] = Enumerable.Range(1, 5).Select(s => s < stage ? 2 : s == stage ? 1 : 0).ToArray();
		Click(questButton, 200);
		return player;
	}

	// on the quest's world map: region 1, the stage on its map, the player's first critter picked in the lineup, start
	protected static void PlayStage(int stage)
	{
		Click("ui_quest_world_ngui(Clone)/1", 40);
		Click("ui_qs_enigmaticspring_ngui(Clone)/" + stage, 30);
		Click("0/0", 5);
		Click("startButton", 5);
	}

	// the battle fought out, the player tapping each countdown away, until its result shows
	protected static void Fight()
	{
		for (int i = 0; i < 4000 && UnityEngine.Object.FindObjectOfType<BattleVictoryUIView>() == null; i++)
		{
			UICamera.Click(Find("ui_battle_countdown_ngui(Clone)/spriteCollider"));
			Engine.Step();
		}
	}

	// a document stored in the backend, or null
	protected static string Doc(string collection, string key, string value)
	{
		string doc = null;
		var cb = new AssemblyCSharp.NetworkingStorageCallback();
		cb.OnNetworkingStorageFinished += (r, d) => doc = d is com.shephertz.app42.paas.sdk.csharp.storage.Storage ? ((com.shephertz.app42.paas.sdk.csharp.storage.Storage)d).GetJsonDocList()[0].jsonDoc : null;
		new NetworkingStorage().FindDocumentByKeyValue(collection, key, value, cb);
		Engine.Step();
		return doc;
	}

	// the player presses a button of the assistant shown: "yesBtn" or "noBtn" (its yes/no box), or "cover" (a tap that closes it)
	protected static void PressAssistant(string button)
	{
		UICamera.Click(UnityEngine.Object.FindObjectsOfType<UIButton>().First(b => b.name == button && b.GetComponentInParent<AssistantView>() != null).gameObject);
	}

	protected static bool Logged(string text)
	{
		return Debug.Lines.Any(l => l.Contains(text));
	}
}
