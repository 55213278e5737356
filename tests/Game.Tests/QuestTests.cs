using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;
using zalsario;

// the quest, entered from the hub (EnterSceneTransitionSignal "quest" → quest, quest_server, quest_ui contexts)
public class QuestTests : GameTest
{
	IPlayer player;

	public QuestTests()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MELRILOR; // the brand whose title leads to the hub
	}

	// the started game (online, logged in as a new user, when named): title screen touched (→ hub)
	void Hub(string login = null)
	{
		if (login != null)
			LogIn(login);
		else
			Open("main", 30);
		Click("main/ui_game_sceen_ngui(Clone)", 150);
		player = Get<IPlayer>();
	}

	// then the quest entered as the hub's quest button does; the player owns a critter
	void EnterQuest(System.Action<IPlayer> before = null)
	{
		Hub();
		Utilities.AddCritterToPlayer(player, Utilities.CreateCritter(1, "Derp"));
		before?.Invoke(player);
		Click("ui_hub/ui_hub_ngui(Clone)/questButton", 200);
	}

	// the first region won: its stages finished, the next region's gate waiting (what UpdateQuestProgressCommand leaves)
	static void AfterFirstBoss(IPlayer p)
	{
		p.questProgress = QuestConfig.VerifyAndFixQuestProgress(new int[0][]);
		p.questProgress[0] = new[] { 2, 2, 2, 2, 2 };
		p.questProgress[1][0] = 3;
	}

	QuestWorldLocation World(int region)
	{
		return Find("ui_quest_world_ngui(Clone)").GetComponent<QuestWorldView>().worldRegions[region];
	}

	// the player taps a region on the world map (named by its number, from 1); a locked region's first tap only
	// arms it (QuestWorldLocation.OnClickLocation), so a locked one takes two
	void Tap(int region, int taps = 1)
	{
		for (int i = 0; i < taps; i++)
			UICamera.Click(World(region - 1).gameObject);
		Engine.Step();
	}

	// the assistant shows this message
	static bool Shown(string text)
	{
		return Object.FindObjectsOfType<UILabel>().Any(l => l.text == text);
	}

	static void Answer(bool yes)
	{
		PressAssistant(yes ? "yesBtn" : "noBtn");
		Engine.Step(5);
	}

	[Fact]
	public void EnteringTheQuestInitialisesProgressAndBuildsTheWorldMap()
	{
		EnterQuest();

		var progress = Get<IQuestConfig>().progress;
		Assert.Same(player.questProgress, progress);
		Assert.Equal(8, progress.Length);
		Assert.All(progress, r => Assert.Equal(5, r.Length));
		Assert.Equal(1, progress[0][0]);
		Assert.True(World(0).iconCurrent.activeSelf);
		Assert.True(World(0).regionSprite.activeSelf);
		Assert.True(World(1).iconUnfinished.activeSelf);
		Assert.False(World(1).regionSprite.activeSelf);
	}

	[Fact]
	public void ARegionIsUnlockedForAThousandCoins()
	{
		int unlocked = -1;
		EnterQuest(AfterFirstBoss);
		Get<UnlockRegionSignal>().AddListener(r => unlocked = r);

		Tap(2, 2);
		Answer(true);
		PressAssistant("cover");

		Assert.Equal(0, player.coins);
		Assert.Equal(1, player.questProgress[1][0]);
		Assert.Equal(1, unlocked);
	}

	[Fact]
	public void TheGatekeeperRefusesTooFewCoinsAndLockedRegionsStayShut()
	{
		EnterQuest(p => { AfterFirstBoss(p); p.coins = 999; });

		Tap(3, 2);
		Assert.True(Shown("You haven't unlocked that region yet!"));
		PressAssistant("cover");
		Tap(2, 2);
		Answer(true);

		Assert.True(Shown("You don't have enough coins!"));
		Assert.Equal(999, player.coins);
		Assert.Equal(3, player.questProgress[1][0]);
	}

	// a stage's lineup (region 1): the player picks the critter and presses start; returns the scene the game moves to
	string StartStage(int stage = 1)
	{
		string scene = null;
		Get<EnterSceneTransitionSignal>().AddListener((s, skip) => scene = s);
		PlayStage(stage);
		return scene;
	}

	[Fact]
	public void AStageBattleStartsWithTheStagesEnemyLineup()
	{
		EnterQuest();
		string scene = StartStage();

		var qm = Get<IQuestManager>();
		var config = Get<IBattleConfig>();
		Assert.Equal(0, qm.currentRegion);
		Assert.Equal(0, qm.currentStage);
		Assert.Contains(QuestLookup.QuestEnemies[0][0], v => v.Select(e => e[0]).SequenceEqual(qm.currentStageEnemyCritters.Select(c => c.type)));
		Assert.Equal(qm.currentStageEnemyCritters, config.crittersRoster[1]);
		Assert.Equal(new[] { player.critters[0] }, config.crittersRoster[0]);
		Assert.Equal(RegionLookup.GetRegionById(0).battleBg, config.stageBackground);
		Assert.Equal(Player.MAX_AP - QuestLookup.StageAPCost[0][0], player.actionPoints);
		Assert.Equal("battle", scene);
	}

	[Fact]
	public void TooLittleEnergyOffersARefill()
	{
		EnterQuest(p => p.actionPoints = QuestLookup.StageAPCost[0][0] - 1);

		Assert.Null(StartStage());
		Assert.True(Shown("You don't have enough energy to perform that action. Do you wish to fill it up right now using 9 Rubies?"));
		Answer(true);
		Assert.Equal(0, player.gems);
		Assert.Equal(Player.MAX_AP, player.actionPoints);
	}

	// a won stage moves the progress on; the rewards' next leads back to the region's map, its back button to the world map
	[Fact]
	public void AWinAdvancesToTheNextStage()
	{
		Hub();
		ToTheQuest(1);
		StartStage();
		Fight();
		Engine.Step(100);
		Click("ui_battle_critter_rewards_ngui_latest(Clone)/nextBtn", 200);
		Assert.Null(Find("ui_quest_world_ngui(Clone)"));
		Click("ui_qs_enigmaticspring_ngui(Clone)/backBtn", 5);

		Assert.Equal(new[] { 2, 1, 0, 0, 0 }, Get<IQuestConfig>().progress[0]);
		Assert.Null(Object.FindObjectOfType<QuestRegionView>());
		Assert.True(World(0).iconCurrent.activeSelf);
	}

	[Fact]
	public void ABossWinOpensTheNextRegionsGateOnReturn()
	{
		int unlocked = -1;
		Hub();
		ToTheQuest(5);
		StartStage(5);
		Fight();

		Assert.Equal(new[] { 2, 2, 2, 2, 2 }, player.questProgress[0]);
		Assert.Equal(3, player.questProgress[1][0]);
		int coins = player.coins; // the battle's reward included
		Get<UnlockRegionSignal>().AddListener(r => unlocked = r);
		Engine.Step(100);
		UICamera.Click(Find("ui_battle_critter_rewards_ngui_latest(Clone)/nextBtn"));
		Engine.Step(200);
		Answer(true);

		Assert.Equal(coins - 1000, player.coins);
		Assert.Equal(1, player.questProgress[1][0]);
		Assert.Equal(1, unlocked);
	}

	// online, the boss stage (the boss's three): the region's leader achievement comes with the whole fight won, not
	// with its first critter beaten, nor with the next stage won after the fight was lost
	[Fact]
	public void TheLeaderAchievementComesWithTheBossFightWon()
	{
		Hub("ash");
		float Leader() => Get<IPlayeraAchievementsManager>().GetAllAchievementData().First(a => a.name == "Spring Leader").questProgress;
		ToTheQuest(5);
		void Stage(int stage)
		{
			StartStage(stage);
			Engine.Step(200);
			Click("ui_battle_countdown_ngui(Clone)/spriteCollider", 60);
		}
		Stage(5);
		var bm = Get<IBattleManager>();
		bm.battleCritterRight.currentHP = 0;
		Engine.Step(300);
		Click("ui_battle_countdown_ngui(Clone)/spriteCollider", 60);
		bm.battleCritterLeft.currentHP = 0;
		Engine.Step(300);
		Assert.True(bm.isBattleFinished);
		Assert.Equal(0, Leader());

		Click("ui_battle_critter_rewards_ngui_latest(Clone)/nextBtn", 200);
		Click("ui_qs_enigmaticspring_ngui(Clone)/backBtn", 100);
		Stage(1);
		Fight();
		Engine.Step(100);
		Assert.Equal(0, Leader());

		Click("ui_battle_critter_rewards_ngui_latest(Clone)/nextBtn", 200);
		Click("ui_qs_enigmaticspring_ngui(Clone)/backBtn", 100);
		Stage(5);
		Fight();
		Assert.Equal(1, Leader());
	}

	// a relics event stored in the backend for region 1 (any stage, its item drawn at chance 0), loaded by the
	// hub online; a won stage there pays the event's item, and the rewards window reports it to the event scheduler
	[Fact]
	public void ARelicsEventForTheRegionPaysItsItemOnAWin()
	{
		long now = Utilities.GetUTCTimeStampNow();
		GameScenes.settings.enableGameEvents = true;
		App42API.BuildStorageService().InsertJSONDocument("ZALSARIO", "GameEvents", "{\"eventId\":\"7\",\"eventType\":\"collect_n_relics_at_regions\",\"timeStampStart\":\"" + (now - 60) + "\",\"timeStampEnd\":\"" + (now + 3600) + "\",\"eventParams\":{\"region\":[\"0\"],\"stage\":-1,\"rewardcount\":[\"5\"],\"chance\":[\"0\"],\"rewards\":[[[\"misc\",\"0\",\"2\"]]]}}", new AssemblyCSharp.NetworkingStorageCallback());
		Hub("ash");
		ToTheQuest(1);
		StartStage();
		Fight();
		for (int i = 0; i < 3000 && Object.FindObjectOfType<QuestBattleRewardsView>()?.passGO.activeSelf != true; i++) // till the rewards window has filled its pages
			Engine.Step();

		var scheduler = Get<IEventScheduler>();
		Assert.Equal(2, player.GetItemCountByTypeId("misc", "0"));
		Assert.True(scheduler.isItemEvent);
		Assert.Equal(1, scheduler.itemEventsNum);
		Assert.Equal("7", scheduler.gameEventItem.eventId);
	}
}
