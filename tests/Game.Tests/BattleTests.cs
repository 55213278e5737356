using AssemblyCSharp;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;
using zalsario;

// a quest battle from the lineup through the "battle" scene to the rewards
public class BattleTests : GameTest
{
	static Critter NewCritter(string type) => (Critter)Utilities.CreateCritter(0, type);

	static int Food3(IPlayer p) => p.playerItems.Where(i => i[0] == "food" && i[1] == "3").Sum(i => int.Parse(i[2]));

	// the player's way to a battle: the title touched, the hub's quest button, region 1 and a stage the player has
	// reached, the player's critter (trained to outlast the stage) picked in the lineup and its start pressed; then the
	// countdown tapped away
	IBattleManager FromTheLineup(string critter, int stage)
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.MELRILOR; // the brand whose title leads to the hub
		Open("main", 30);
		Click("main/ui_game_sceen_ngui(Clone)", 150);
		ToTheQuest(stage, critter);
		PlayStage(stage);
		Engine.Step(200); // the battle scene loads
		Click("ui_battle_countdown_ngui(Clone)/spriteCollider", 60);
		return Get<IBattleManager>();
	}

	// for the rules: the quest's lineup (or, for PvP, the logged-in player "ash" against "brock" as the PvP lobby sets
	// them), then the "battle" scene; the player taps the countdown away. The roster, seed and rewards are the test's own
	// (a stage's lineup takes them from the stage; the PvP lobby isn't in the first commit), so the scene is entered by
	// the signal the lineup's start sends
	IBattleManager StartQuestBattle(CORPORATE_SETTINGS corporate, string left, string right, BATTLE_TYPE type = BATTLE_TYPE.QUEST)
	{
		GameScenes.settings.corporateSettings = corporate;
		Networking.staticIsGuest = type == BATTLE_TYPE.QUEST;
		if (type == BATTLE_TYPE.PVP)
		{
			LogIn("ash");
			var pvp = Get<INetworkingPVP>("NetworkingPVP");
			pvp.GetOwnRankFromServer(Get<IPlayer>(), (r, d) => { });
			pvp.GetEnemyPlayer("brock", (r, d) => { });
		}
		else
			Open("main", 40);
		var config = Get<IBattleConfig>();
		config.crittersRoster = new[] { new ICritter[] { NewCritter(left) }, new ICritter[] { NewCritter(right) } };
		Get<IPlayer>().critters = new[] { (Critter)config.crittersRoster[0][0] };
		config.stageBackground = "stage_el_nido";
		config.randomSeed = 7;
		config.isFirstBattle = config.isPlayerOnLeftSide = config.isTutorialFinished = Get<IGameSettingsModel>().isTutorialFinished = true;
		config.battleType = type;
		config.rewards = new BattleRewards { coins = 50, exp = 200, items = new[] { new[] { 3, 2 } }, critterTokens = new int[0], newCritters = new string[0], droppableItems = new int[0][] };
		Get<IQuestManager>().currentRegion = Get<IQuestManager>().currentStage = 0;
		Get<IQuestConfig>().progress = Get<IPlayer>().questProgress = QuestLookup.StageAPCost.Select(r => new int[r.Length]).ToArray();
		Get<EnterSceneTransitionSignal>().Dispatch("battle", false);
		Engine.Step(200);
		UICamera.Click(Find("ui_battle_countdown_ngui(Clone)/spriteCollider"));
		Engine.Step(60);
		return Get<IBattleManager>();
	}

	// the lineup's start leads to the battle; the skip button fast-forwards it to its end: one critter beaten, the
	// rewards window shown
	[Fact]
	public void TheLineupStartsTheBattleAndTheSkipEndsIt()
	{
		var bm = FromTheLineup("Derp", 1);
		Assert.False(bm.isBattleFinished);
		Click("endBattleBtn", 30);
		Assert.True(bm.isBattleFinished);
		Engine.Step(200);

		var loser = bm.winningCritter == bm.battleCritterLeft ? bm.battleCritterRight : bm.battleCritterLeft;
		Assert.True(bm.winningCritter.isWinner);
		Assert.True(loser.currentHP <= 0);
		Assert.NotNull(Object.FindObjectOfType<QuestBattleRewardsView>());
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// TELNOTIX (its fight runs on the skill buttons' cooldowns), whose hub goes on to the camp, its common bar's quest
	// button pressed: the battle's pause stops the fight, pressed again it goes on; its abort leads back to the hub
	[Fact]
	public void PauseStopsTheFightAndAbortLeadsToTheHub()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		GameScenes.Enter("camp");
		Engine.Step(100);
		ToTheQuest(1, "Derp", "camp/common/ui_common_ngui(Clone)/questButton");
		PlayStage(1);
		Engine.Step(200);
		Click("ui_battle_countdown_ngui(Clone)/spriteCollider", 60);
		var bm = Get<IBattleManager>();
		float HP() => bm.battleCritterLeft.currentHP + bm.battleCritterRight.currentHP;
		Click("pauseBattleBtn", 100); // a blow under way lands
		float paused = HP();
		Engine.Step(600);
		Assert.Equal(paused, HP());
		Click("pauseBattleBtn", 600);
		Assert.True(HP() < paused);
		Click("abortBattleBtn", 60);
		Assert.NotNull(Find("ui_hub"));
		Assert.Null(Find("battle"));
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// TELNOTIX: Ferp's skill poisons the critter it hits
	[Fact]
	public void ASkillPoisonsItsTarget()
	{
		var bm = StartQuestBattle(CORPORATE_SETTINGS.TELNOTIX, "Herp", "Ferp");
		bool poisoned = false;
		for (int i = 0; i < 3000 && !bm.isBattleFinished && !poisoned; i++)
		{
			Engine.Step();
			poisoned = bm.battleCritterLeft.HasStatusEffect(SKILL_EFFECT.POISON);
		}
		Assert.True(poisoned);
	}

	// the dial's arrow, in the score units its area is set in
	static int Arrow(BattleCircleView circle) => 100 - Mathf.RoundToInt(circle.arrow.transform.rotation.eulerAngles.z / 360f * 100);

	// outside TELNOTIX/MIRIZO the player's crit comes as the dial: the battle waits while its arrow turns; a tap as it
	// crosses the dial's area makes the skill a critical one, and the battle goes on to its result
	[Fact]
	public void ATapInTheDialsAreaMakesACritAndTheBattleGoesOn()
	{
		var bm = FromTheLineup("Cuiraz", 5); // a critter that crits often (30%), against the boss's three
		int dials = 0;
		bool crit = false, paused = false;
		BattleCircleView last = null;
		for (int i = 0; i < 6000 && Object.FindObjectOfType<BattleVictoryUIView>() == null; i++)
		{
			var circle = Object.FindObjectOfType<BattleCircleView>();
			if (circle != null && circle != last)
				dials++;
			last = circle ?? last;
			paused |= circle != null && bm.isMinigameRunning;
			var area = circle == null ? null : GameScenes.FieldOf<CircleArea>(circle, "circleArea");
			Input.SetMouseButton(0, area != null && circle.circleType == BATTLE_DIAL_TYPE.CRITICAL && Arrow(circle) > area.areaStart && Arrow(circle) < area.areaEnd - 4);
			Engine.Step();
			crit |= bm.battleCritterLeft.isCrit;
		}
		Engine.Step(300);

		Assert.True(dials > 0 && paused && crit);
		Assert.True(bm.isBattleFinished);
		Assert.NotNull(Object.FindObjectOfType<QuestBattleRewardsView>());
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// a TELNOTIX critter of the type, put in battle
	static BattleCritter InBattle(string type, bool fastForwarding = false)
	{
		Networking.CorporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		var critter = new BattleCritter { isFastForwarding = fastForwarding };
		critter.Init(null, new GameSettingsModel { isTutorialFinished = true }, NewCritter(type), null, null);
		return critter;
	}

	// the damage a PvP hit of the attacker's second skill (of the element given, else its own) does on a wind critter, on a fixed draw
	static float SecondSkillOnWind(BattleCritter attacker, ELEMENT? element = null)
	{
		var wind = InBattle("Boomer", true);
		attacker.nextSkill = new CritterSkill();
		attacker.nextSkill.CloneCritterSkill(attacker.skills[1]);
		if (element.HasValue)
			attacker.nextSkill.element = element.Value;
		Random.InitState(3);
		return wind.TakeDamage(attacker, new BattleConfig { battleType = BATTLE_TYPE.PVP });
	}

	// TELNOTIX: a fire skill does half again on a wind critter; a water skill does nothing extra
	[Fact]
	public void ElementsChangeTheDamage()
	{
		var ferp = InBattle("Ferp");
		float Hit(ELEMENT element) => SecondSkillOnWind(ferp, element);
		float neutral = Hit(ELEMENT.NEUTRAL), fire = Hit(ELEMENT.FIRE);
		Assert.True(neutral > 0);
		Assert.Equal(neutral, Hit(ELEMENT.WATER));
		Assert.True(fire > neutral * 1.2f);
	}

	// TELNOTIX: a skill's damage comes from its formula filled with the critters' stats; on a device whose language
	// writes decimals with a comma a hit, critical or not, does the same damage
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ACommaDecimalLanguageDoesTheSameDamage(bool critical)
	{
		float Hit(string separator)
		{
			var was = System.Globalization.CultureInfo.CurrentCulture;
			var language = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
			language.NumberFormat.NumberDecimalSeparator = separator;
			System.Globalization.CultureInfo.CurrentCulture = language;
			try
			{
				var ferp = InBattle("Ferp");
				ferp.critter.stats.armor = 100.5f; // not whole, as under stoneskin (armor * 1.2)
				ferp.critter.stats.criticalChance = critical ? 100 : 0;
				return SecondSkillOnWind(ferp);
			}
			finally { System.Globalization.CultureInfo.CurrentCulture = was; }
		}
		Assert.Equal(Hit("."), Hit(","));
	}

	// outside TELNOTIX/MIRIZO a poisoning skill's effect is warded off as often as its target's resistance: never at 0, always at 100
	[Fact]
	public void ATargetsResistanceWardsOffAStatusEffect()
	{
		bool Poisoned(float resistance)
		{
			var ferp = InBattle("Ferp");
			var target = InBattle("Herp");
			Networking.CorporateSettings = CORPORATE_SETTINGS.MELRILOR;
			target.critter.stats.resistance = resistance;
			ferp.nextSkill = new CritterSkill();
			ferp.nextSkill.CloneCritterSkill(ferp.skills[1]);
			ferp.nextSkill.effects = new[] { SKILL_EFFECT.POISON };
			ferp.nextSkill.effectVal = 100;
			ferp.ActivateSkillEffects(target);
			return target.HasStatusEffect(SKILL_EFFECT.POISON);
		}
		Assert.True(Poisoned(0));
		Assert.False(Poisoned(100));
	}

	[Fact]
	public void QuestWinAddsExpCoinsAndItemsAndSaves()
	{
		var bm = StartQuestBattle(CORPORATE_SETTINGS.MELRILOR, "Herp", "Ferp");
		var player = Get<IPlayer>();
		int coins = player.coins, food = Food3(player);
		float exp = player.critters[0].experience;
		bm.battleCritterRight.currentHP = 0;
		Engine.Step(300);

		Assert.Equal(coins + 50, player.coins);
		Assert.InRange(player.critters[0].experience - exp, 180, 220);
		Assert.Equal(food + 2, Food3(player));
		Assert.Contains("\"coins\":" + player.coins, PlayerPrefs.GetString(GuestData.GuestDataPrefix + "player"));
	}

	// a win that takes the critter past level 5: the rewards window fills its bar once, so the second skill is learnt once
	[Fact]
	public void AWinPastLevelFiveLearnsTheSecondSkillOnce()
	{
		var bm = StartQuestBattle(CORPORATE_SETTINGS.MELRILOR, "Herp", "Ferp");
		var player = Get<IPlayer>();
		player.critters[0].experience = new CritterSkillLookup().GetMaxExpAtLevel(player.critters[0].type, 4) - 50;
		bm.battleCritterRight.currentHP = 0;
		Engine.Step(600);

		Assert.Single(Debug.Lines, l => l.Contains("LEARN SECONDARY SKILL"));
	}

	[Fact]
	public void QuestLossHalvesExp()
	{
		var bm = StartQuestBattle(CORPORATE_SETTINGS.MELRILOR, "Herp", "Ferp");
		var player = Get<IPlayer>();
		int coins = player.coins;
		float exp = player.critters[0].experience;
		bm.battleCritterLeft.currentHP = 0;
		Engine.Step(300);

		Assert.Equal(coins, player.coins);
		Assert.InRange(player.critters[0].experience - exp, 90, 110);
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the rating in a player's PvpRankings document
	static double Elo(string name)
	{
		double elo = 0;
		var cb = new NetworkingStorageCallback();
		cb.OnNetworkingStorageFinished += (r, d) => elo = JsonFx.Json.JsonReader.Deserialize<ModelPVP>(((Storage)d).GetJsonDocList()[0].jsonDoc).eloRating;
		new NetworkingStorage().FindDocumentByKeyValue(GameCollections.PvpRankings, "playerName", name, cb);
		Engine.Step();
		return elo;
	}

	// a PvP win sends the result through NetworkingPVP to the backend, which moves both ratings by its delta; the
	// PvP result window shows both players
	[Fact]
	public void PvpWinUpdatesBothRankings()
	{
		App42API.BuildStorageService().InsertJSONDocument("ZALSARIO", GameCollections.Player, "{\"playerName\":\"brock\"}", new NetworkingStorageCallback());
		var bm = StartQuestBattle(CORPORATE_SETTINGS.MELRILOR, "Herp", "Ferp", BATTLE_TYPE.PVP);
		bm.battleCritterRight.currentHP = 0;
		Engine.Step(300);

		var pvpData = Get<IPVPData>();
		int delta = pvpData.prevBattleEloDelta;
		Assert.True(delta > 0);
		Assert.Equal(ModelPVP.DEFAULT_ELORATING + delta, Elo("ash"));
		Assert.Equal(ModelPVP.DEFAULT_ELORATING - delta, Elo("brock"));
		Assert.Equal(Elo("ash"), pvpData.playerLatestBattleResult.eloRating);
		Assert.Equal(Elo("brock"), pvpData.enemyLatestBattleResult.eloRating);
		var result = Object.FindObjectOfType<PVPBattleRewardsView>();
		Assert.Equal("ash", result.leftName.text);
		Assert.Equal("brock", result.rightName.text);
		Assert.True(result.leftWin.activeSelf && !result.rightWin.activeSelf);
	}

	// the standalone tool (its "start simulation" button) plays each scripted battle of
	// StreamingAssets/StandaloneBattleConfig.txt: the first turn's attacker is drawn at random and uses the file's
	// first skill, then the critters move in the file's order
	[Fact]
	public void StandaloneReplayPlaysTheFilesSequence()
	{
		Open("battle_standalone", 5);
		GUI.QueueClick("start simulation");
		var played = new[] { new List<string>(), new List<string>() };
		IBattleManager bm = null;
		object last = null;
		for (int i = 0; i < 3000 && StandaloneBattleManager.currentBattleIndex < 2; i++)
		{
			Engine.Step();
			bm ??= strange.extensions.context.impl.Context.firstContext == null ? null : Get<IBattleManager>();
			var c = bm?.battleCritterLeft?.IsAnimatingSkill() == true ? bm.battleCritterLeft : bm?.battleCritterRight?.IsAnimatingSkill() == true ? bm.battleCritterRight : null;
			if (c != null && c.nextSkill != last)
				played[StandaloneBattleManager.currentBattleIndex].Add((c == bm.battleCritterLeft ? "left-" : "right-") + c.nextSkill.attackType.ToString().ToLower());
			last = c?.nextSkill;
		}

		Assert.Equal(2, StandaloneBattleManager.currentBattleIndex);
		for (int b = 0; b < 2; b++)
		{
			var file = StandaloneBattleManager.skillSequences[b].Select(m => m[0] + "-" + m[1]).ToList();
			Assert.EndsWith("-" + StandaloneBattleManager.skillSequences[b][0][1], played[b][0]);
			Assert.Equal(file.Skip(1), played[b].Skip(1).Take(file.Count - 1));
		}
	}

	// once a tournament cycle has ended, entering the hub applies the player's PvP rewards and saves them
	[Fact]
	public void PvpRewardsOfAnEndedCycleAreAppliedInTheHub()
	{
		var storage = App42API.BuildStorageService();
		storage.InsertJSONDocument("ZALSARIO", "PvpRewards", "{\"rewardsType\":\"default\",\"rewards\":[{\"rank\":10,\"gemRewards\":5,\"coinRewards\":100,\"apRewards\":0,\"itemRewards\":[]}]}", new NetworkingStorageCallback());
		storage.UpdateDocumentByKeyValue("ZALSARIO", "Admin", "dataContent", "pvp", "{\"dataContent\":\"pvp\",\"isRunning\":true,\"cycle\":1}", new NetworkingStorageCallback());
		LogIn("ash");
		var player = Get<IPlayer>();
		int gems = player.gems, coins = player.coins;
		Click("main/ui_game_sceen_ngui(Clone)", 200);
		UICamera.Click(Find("NetworkingMessage/okBtn"));
		Engine.Step(5);

		Assert.Equal(gems + 5, player.gems);
		Assert.Equal(coins + 100, player.coins);
		Assert.Equal(gems + 5, JsonFx.Json.JsonReader.Deserialize<Player>(Doc(GameCollections.Player, "playerName", "ash")).gems);
		// claimed once: a second entry gives nothing more
		UICamera.Click(Find("ui_hub_ngui(Clone)/shopButton"));
		Engine.Step(200);
		UICamera.Click(Find("bottomBar/anchor/grid/homeBtn"));
		Engine.Step(200);
		Assert.NotNull(Find("ui_hub"));
		Assert.Equal(gems + 5, player.gems);
	}
}
