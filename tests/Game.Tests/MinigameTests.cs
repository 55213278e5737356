using Math = System.Math;
using System.Linq;
using Object = UnityEngine.Object;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using zalsario;

// Jobs 17–23: the training host and its minigames, each through its own context and views
public class MinigameTests : GameTest
{
	public MinigameTests()
	{
		GameManager.winCount = 0; GameManager.newGame = false; RedLine.onLine = false; Rise.punched = false; WinManager.score = 0;
	}

	// "main" first (its cross-context services), then the minigame scene on top
	string scene;

	void OpenOverMain(string scene, int frames = 30)
	{
		this.scene = scene;
		Open("main", 5);
		Application.LoadLevelAdditive(scene);
		Engine.Step(frames);
	}

	// what a scene's own context holds
	T In<T>()
	{
		var ctx = (MVCSContext)Find(scene).GetComponent<ContextView>().context;
		return ctx.injectionBinder.GetInstance<T>();
	}

	static Critter NewCritter() => (Critter)Utilities.CreateCritter(1, "Ryker");

	// the training host (scene "training") set to train a stat, its tutorial done, the scene transition opened
	Critter Train(string stat)
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX;
		Open("main", 5);
		var critter = NewCritter();
		Get<IMinigameConfig>().statToTrain = stat;
		Get<IMinigameConfig>().critterToTrain = critter;
		Get<IGameSettingsModel>().isTutorialFinished = true;
		PlayerPrefs.SetString(stat + "_isTutorialFinished", "true");
		Application.LoadLevelAdditive("training");
		Engine.Step(10);
		Get<ExitSceneTransitionSignal>().Dispatch();
		Engine.Step(5);
		return critter;
	}

	// Job 17
	[Fact]
	public void TrainingHostAppliesAGreatResultToTheCritter()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.TELNOTIX; // the deployment that shows the results window
		var critter = Train("agi");
		Assert.NotNull(Find("dodging"));
		Assert.NotNull(Find("ngui/Countdown(Clone)"));
		int agi = critter.stats.agi, hp = critter.stats.baseHP;
		int gain = Math.Min((int)(critter.stats.agiRating * (1 - critter.GetStressReductionPoints())) + 20, critter.stats.maxAdultPoints - critter.GetAdultPoints());
		Get<SyncScoreBarToMinigameScoreSignal>().Dispatch(MINIGAME_RESULT.GREAT);
		Get<MinigameFinalScoreSignal>().Dispatch(MINIGAME_RESULT.GREAT);
		Object.FindObjectOfType<MinigameManagerView>().OnFinishedTween();
		Engine.Step(2);
		Assert.Equal(agi + gain, critter.stats.agi);
		Assert.Equal(hp + 50, critter.stats.baseHP);
		Assert.Equal("GREAT", Find("EndTrainingResultsUI(Clone)").GetComponent<EndTrainingResultsUIView>().resultLbl.text);
	}

	// Job 18
	[Fact]
	public void DodgingCountsHitsAndGradesItsScore()
	{
		Train("agi");
		MINIGAME_RESULT? result = null;
		Get<MinigameFinalScoreSignal>().AddListener(r => result = r);
		var balls = Object.FindObjectOfType<FallingBallsManagerView>();
		Engine.Step(120);
		foreach (var ball in balls.bouncingBalls.Where(b => b != null).Take(2).ToList())
			Find("Player").SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
		Assert.Equal("2", balls.mistakesLabel.text);
		Assert.Null(result);
		Engine.Step(300);
		Assert.Equal(MINIGAME_RESULT.GOOD, result);
	}

	// Job 19
	[Fact]
	public void StrengthScoresAPunchByDistanceAndEndsAfterItsRounds()
	{
		Train("str");
		scene = "lifting";
		MINIGAME_RESULT? result = null;
		Get<MinigameFinalScoreSignal>().AddListener(r => result = r);
		Engine.Step(100);
		GameObject person = Find("Person"), flag = Find("Flag");
		float miss = 0;
		// the punch's force moves the bag as the engine would: it lands miss short of the flag
		In<HasPunchedSignal>().AddListener(() => person.transform.localPosition = flag.transform.localPosition - new Vector3(miss, 0));
		foreach (float m in new[] { 0f, 0.05f, 0.1f, 0.15f, 0.3f, 0.45f, 0.6f })
		{
			miss = m;
			for (int i = 0; i < 3; i++) { UICamera.Click(Find("UpButton")); Engine.Step(); }
			Engine.Step(50);
		}
		Assert.Equal("Points : 63", Find("Points").GetComponent<UILabel>().text);
		Assert.Null(result);
		Engine.Step(300);
		Assert.Equal(MINIGAME_RESULT.GOOD, result);
		Assert.True(UpButtonView.endGame);
	}

	// Job 20
	[Fact]
	public void WordGameAcceptsRightWordsDropsATierOnAWrongLetterAndGradesItsTotal()
	{
		Train("int");
		MINIGAME_RESULT? result = null;
		Get<MinigameFinalScoreSignal>().AddListener(r => result = r);
		Engine.Step(100);
		var game = Object.FindObjectOfType<GameManagerView>();
		GameObject Key(char c) => game.Buttons.First(b => b.activeSelf && b.GetComponent<BoxCollider>().enabled && b.GetComponentInChildren<UILabel>().text == c.ToString());
		// three words a tier: 3×3 + 3×4 + 2×5 = 31 points
		for (int i = 0; i < 8; i++)
		{
			Assert.Contains(game.displayWord.ToLower(), new[] { game.threeletters, game.fourletters, game.fiveletters }[i / 3]);
			foreach (char c in game.displayWord) { UICamera.Click(Key(c)); Engine.Step(); }
			Engine.Step(8);
		}
		UICamera.Click(Key(game.displayWord[1]));
		Engine.Step();
		Assert.Equal(3, game.displayWord.Length);
		Assert.Null(result);
		Engine.Step(600);
		Assert.Equal(MINIGAME_RESULT.GOOD, result);
	}

	// Job 21
	[Fact]
	public void JoggingGradesItsDistance()
	{
		Train("vit");
		MINIGAME_RESULT? result = null;
		Get<MinigameFinalScoreSignal>().AddListener(r => result = r);
		Engine.Step(400);
		// the jogger runs into a hurdle (the trigger the engine would raise): it drops back to its start speed
		Find("Jogger/placeholder").SendMessage("OnTriggerEnter", Find("Hurdle0").GetComponent<Collider>());
		Engine.Step(610);
		Assert.Equal(MINIGAME_RESULT.GREAT, result);
		Assert.InRange(Object.FindObjectOfType<MinigameJogView>().progressbar.value, 0.75f, 0.8f);
	}

	// Job 23
	[Fact]
	public void CampMinigameSendsItsRoundScore()
	{
		OpenOverMain("camp_minigame", 1);
		int sent = -1;
		In<StartMinigameSignal>().Dispatch("agi", NewCritter());
		Engine.Step(5);
		var circle = Object.FindObjectOfType<CircleView>();
		circle.targetStart = 0; circle.targetEnd = 360;
		In<SendRoundScoreSignal>().AddListener(s => sent = s);
		In<StartMinigameRoundSignal>().Dispatch();
		for (int i = 0; i < 3; i++) { In<TapSignal>().Dispatch(); Engine.Step(); }
		Assert.Equal(-1, sent);
		Engine.Step((int)(circle.roundTime * 30) + 2);
		Assert.Equal(3, sent);
		Assert.Equal("agi", Get<IMinigameConfig>().statToTrain);
	}

	// Job 22
	[Fact]
	public void ArrowGameScoresItsThreeRounds()
	{
		GameObject Obj(string name) { var g = new GameObject(name); return g; }
		var character = Obj("Character"); character.AddComponent<Rigidbody2D>(); var rise = character.AddComponent<Rise>();
		var line = Obj("line"); line.AddComponent<RedLine>();
		var final = Obj("finalScore"); final.AddComponent<UILabel>(); final.AddComponent<WinManager>(); final.SetActive(false);
		var gm = Obj("GameManager"); gm.AddComponent<Timer>(); gm.SetActive(false);
		var m = gm.AddComponent<GameManager>();
		m.LoseLabel = Obj("Lose"); m.WinLabel = Obj("Win"); m.UpButton = Obj("Up"); m.line = line; m.Character = character;
		m.finalScore = final; m.RetryButton = Obj("Retry"); m.Arrow1 = Obj("Arrow"); m.Punchee = Obj("Punchee"); m.TapToStart = Obj("Tap");
		gm.SetActive(true);
		foreach (bool win in new[] { true, false, true })
		{
			Engine.Step(301);
			rise.SendMessage("OnCollisionEnter2D", new Collision2D(null));
			Find("line(Clone)").SendMessage(win ? "OnTriggerEnter2D" : "OnTriggerExit2D", character.AddComponent<Collider2D>());
			Engine.Step(95);
			Assert.True((win ? m.WinLabel : m.LoseLabel).activeSelf);
			Engine.Step(65);
		}
		Assert.Equal(4, m.roundCount);
		Assert.True(final.activeSelf);
		Assert.Equal(60, WinManager.score);
	}
}
