using System.Linq;
using UnityEngine;
using Xunit;
using zalsario;

// Job 6: a quest battle from the lineup (as BattleCritterSelectionMediator sets it) through the "battle" scene to the rewards
public class BattleTests : GameTest
{
	static Critter NewCritter(string type)
	{
		var c = new Critter();
		c.GenerateDefault(type);
		return c;
	}

	static int Food3(IPlayer p) => p.playerItems.Where(i => i[0] == "food" && i[1] == "3").Sum(i => int.Parse(i[2]));

	// the quest's lineup, then the "battle" scene; the player taps the countdown away
	IBattleManager StartQuestBattle(CORPORATE_SETTINGS corporate, string left, string right)
	{
		GameScenes.settings.corporateSettings = corporate;
		Networking.staticIsGuest = true;
		Open("main", 40);
		var config = Get<IBattleConfig>();
		config.crittersRoster = new[] { new ICritter[] { NewCritter(left) }, new ICritter[] { NewCritter(right) } };
		Get<IPlayer>().critters = new[] { (Critter)config.crittersRoster[0][0] };
		config.stageBackground = "stage_el_nido";
		config.randomSeed = 7;
		config.isFirstBattle = config.isPlayerOnLeftSide = config.isTutorialFinished = true;
		config.battleType = BATTLE_TYPE.QUEST;
		config.rewards = new BattleRewards { coins = 50, exp = 200, items = new[] { new[] { 3, 2 } }, critterTokens = new int[0], newCritters = new string[0], droppableItems = new int[0][] };
		Get<IQuestManager>().currentRegion = Get<IQuestManager>().currentStage = 0;
		Get<IQuestConfig>().progress = Get<IPlayer>().questProgress = QuestLookup.StageAPCost.Select(r => new int[r.Length]).ToArray();
		Get<EnterSceneTransitionSignal>().Dispatch("battle", false);
		Engine.Step(200);
		Object.FindObjectOfType<BattleUICountdownView>().OnClickCollider();
		Engine.Step(60);
		return Get<IBattleManager>();
	}

	[Fact]
	public void TwoCrittersFightUntilOneWins()
	{
		var bm = StartQuestBattle(CORPORATE_SETTINGS.TELNOTIX, "Herp", "Ferp");
		bool poisoned = false;
		for (int i = 0; i < 3000 && !bm.isBattleFinished; i++)
		{
			Engine.Step();
			poisoned |= bm.battleCritterLeft.HasStatusEffect(SKILL_EFFECT.POISON);
		}
		Engine.Step(200);

		var loser = bm.winningCritter == bm.battleCritterLeft ? bm.battleCritterRight : bm.battleCritterLeft;
		Assert.True(bm.winningCritter.isWinner);
		Assert.True(loser.IsKOed() && loser.currentHP <= 0);
		Assert.True(bm.winningCritter.currentHP < bm.winningCritter.maxHP);
		Assert.True(poisoned);
		Assert.NotNull(Object.FindObjectOfType<QuestBattleRewardsView>());
	}

	// TELNOTIX: a fire skill does half again on a wind critter; a water skill does nothing extra
	[Fact]
	public void ElementsChangeTheDamage()
	{
		Networking.CorporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		var settings = new GameSettingsModel { isTutorialFinished = true };
		var config = new BattleConfig { battleType = BATTLE_TYPE.PVP };
		var ferp = new BattleCritter();
		ferp.Init(null, settings, NewCritter("Ferp"), null, null);
		float Hit(ELEMENT element)
		{
			var wind = new BattleCritter { isFastForwarding = true };
			wind.Init(null, settings, NewCritter("Boomer"), null, null);
			ferp.nextSkill = new CritterSkill();
			ferp.nextSkill.CloneCritterSkill(ferp.skills[1]);
			ferp.nextSkill.element = element;
			Random.InitState(3);
			return wind.TakeDamage(ferp, config);
		}
		float neutral = Hit(ELEMENT.NEUTRAL), fire = Hit(ELEMENT.FIRE);
		Assert.True(neutral > 0);
		Assert.Equal(neutral, Hit(ELEMENT.WATER));
		Assert.True(fire > neutral * 1.2f);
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
	}
}
