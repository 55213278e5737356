using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using zalsario;

// the training host and its minigames, each through its own context and views
public class MinigameTests : GameTest
{
	public MinigameTests()
	{
		CampUIViewTG.canTrain = true; GameManager.winCount = 0; GameManager.newGame = false; RedLine.onLine = false; Rise.punched = false; WinManager.score = 0;
	}

	// what a scene's own context holds
	string scene;

	T In<T>()
	{
		var ctx = (MVCSContext)Find(scene).GetComponent<ContextView>().context;
		return ctx.injectionBinder.GetInstance<T>();
	}

	// the player's one critter; the title touched, the hub's training button, then the camp's button for the stat
	Critter ToTraining(string stat, string type = "Ryker")
	{
		Open("main", 30);
		var player = Get<IPlayer>();
		player.AddCritter(type);
		Click("main/ui_game_sceen_ngui(Clone)", 150);
		UICamera.Click(Find("ui_hub/ui_common_ngui(Clone)/trainingButton"));
		Engine.Step(150);
		Train(stat);
		return player.critters[0];
	}

	// the camp's button for the stat, until the training is shown
	void Train(string stat)
	{
		bool shown = false;
		Get<ExitSceneTransitionSignal>().AddListener(() => shown = Find("training") != null);
		UICamera.Click(Find("camp/CampUI/" + stat + "Button"));
		while (!shown)
			Engine.Step();
		Engine.Step(5);
	}

	// the grade's dialog tapped away, back in the camp
	static void BackToCamp()
	{
		PressAssistant("cover");
		Engine.Step(120);
	}

	static string Said() => Object.FindObjectOfType<AssistantView>().GetComponentsInChildren<UILabel>().First(l => l.name == "assistantText").text;

	// the camp's agility button opens dodging; each ball that hits drains the score bar (4.5 of 90). A critter
	// left still, that balls are dropped on, is hit more and graded lower than one run to and fro with the arrow keys; the
	// grade played is the one applied to the critter
	[Fact]
	public void TrainingFromTheCampAppliesTheDodgingGradePlayed()
	{
		var critter = ToTraining("agi", "Asimoff");
		int agi = critter.stats.agi, rating = critter.GetAgiRating();
		var hits = new List<int>();
		Get<MinigameFinalScoreSignal>().AddListener(r => hits.Add(int.Parse(Object.FindObjectOfType<FallingBallsManagerView>().mistakesLabel.text)));
		Engine.Step(1100);
		Assert.Contains("was just alright. Asimoff's Agility increased", Said());
		Assert.Equal(agi + rating, critter.stats.agi);
		BackToCamp();
		Train("agi");
		for (int f = 0; f < 1100; f++)
		{
			Input.SetKey(KeyCode.RightArrow, (f + 30) / 60 % 2 == 0);
			Input.SetKey(KeyCode.LeftArrow, (f + 30) / 60 % 2 == 1);
			Engine.Step();
		}
		Assert.DoesNotContain("just alright", Said());
		Assert.True(critter.stats.agi - agi > 2 * rating);
		Assert.True(hits[0] > 3 * hits[1]);
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the walls hold the critter in: one run left, then right, with the arrow keys stops at each wall
	[Fact]
	public void DodgingsWallsHoldTheCritterIn()
	{
		ToTraining("agi");
		Transform critter = Find("ParentCritter").transform;
		foreach (var key in new[] { KeyCode.LeftArrow, KeyCode.RightArrow })
		{
			Input.SetKey(key, true);
			Engine.Step(300);
			Input.SetKey(key, false);
			Assert.InRange(critter.localPosition.x, -700f, 700f); // the walls stand at ±500–600
		}
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// taps drive the meter and the punch's force slides the bag: the more taps, the farther it stops; a round
	// scores by how near the flag it stops (one point when far), and the grade is applied after the last round
	[Fact]
	public void StrengthScoresAPunchByDistanceAndEndsAfterItsRounds()
	{
		Random.InitState(1); // the flag's places: one a round near enough for more than a point
		ToTraining("str");
		scene = "lifting";
		MINIGAME_RESULT? result = null;
		Get<MinigameFinalScoreSignal>().AddListener(r => result = r);
		Engine.Step(100);
		var stops = new System.Collections.Generic.List<float>();
		In<DisplayResultSignal>().AddListener(() => stops.Add(Find("Person").transform.localPosition.x));
		foreach (int taps in new[] { 1, 3, 6, 9 })
		{
			for (int i = 0; i < taps; i++) { UICamera.Click(Find("UpButton")); Engine.Step(); }
			Engine.Step(50);
		}
		Assert.Equal(stops.OrderBy(x => x), stops);
		Assert.Equal(4, stops.Distinct().Count());
		int points = In<IStrengthMinigameSettings>().points;
		Assert.True(points > 4);
		Assert.Equal("Points : " + points, Find("Points").GetComponent<UILabel>().text);
		Engine.Step(600);
		Assert.Equal(MINIGAME_RESULT.OK, result);
		Assert.True(UpButtonView.endGame);
		Assert.Contains("Ryker's Strength increased", Said());
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the word game's bar carries its GOOD grade to the critter
	[Fact]
	public void WordGameAcceptsRightWordsDropsATierOnAWrongLetterAndGradesItsTotal()
	{
		ToTraining("int");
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
		Assert.Contains("went well! Ryker's Intelligence increased", Said());
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// a hurdle the jogger runs into drops it back to its start speed, a tap jumps it; its distance is graded: a run
	// with no taps is hit and graded lower than one tapped just before each hurdle, that clears them
	[Fact]
	public void JoggingGradesItsDistance()
	{
		ToTraining("vit");
		var results = new List<MINIGAME_RESULT>();
		Get<MinigameFinalScoreSignal>().AddListener(r => results.Add(r));
		int hits = 0;
		Find("Jogger/placeholder").GetComponent<CritterView>().OnCollidePipe += () => hits++;
		Engine.Step(1150);
		Assert.True(hits > 5);
		BackToCamp();
		Train("vit");
		hits = 0;
		Find("Jogger/placeholder").GetComponent<CritterView>().OnCollidePipe += () => hits++;
		Transform jogger = Find("Jogger").transform, hurdle = Find("Hurdle").transform;
		for (int f = 0; f < 1150; f++)
		{
			float ahead = hurdle.position.x - jogger.position.x;
			if (ahead > 0 && ahead < 0.8f)
				UICamera.Click(Find("TapArea"));
			Engine.Step();
		}
		Assert.Equal(0, hits);
		Assert.Equal(new[] { MINIGAME_RESULT.OK, MINIGAME_RESULT.GREAT }, results);
		Assert.Contains("was fantastic! Ryker's Vitality increased", Said());
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the camp minigame opened on its own (over main) starts a round; a tap while the arrow crosses the target scores
	[Fact]
	public void CampMinigameScoresTheTapsOfItsRound()
	{
		scene = "camp_minigame";
		Open("main", 5);
		Application.LoadLevelAdditive(scene);
		Engine.Step(10);
		int sent = -1, taps = 0;
		In<SendRoundScoreSignal>().AddListener(s => sent = s);
		var circle = Object.FindObjectOfType<CircleView>();
		for (int i = 0; i < 150 && sent < 0; i += 2, taps++)
		{
			Input.SetMouseButton(0, true);
			Engine.Step();
			Input.SetMouseButton(0, false);
			Engine.Step();
		}
		Assert.Equal(circle.roundScore, sent);
		Assert.InRange(sent, 1, taps - 1);
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}

	// the arrow scene; tap to start; the arrow doesn't swing, so the punch doesn't move the character off the ground it
	// landed on (its contact tells it was punched), away from the red line: each round ends lost
	[Fact]
	public void ArrowGameScoresItsThreeRounds()
	{
		Open("arrow", 1);
		var m = Object.FindObjectOfType<GameManager>();
		UICamera.Click(m.TapToStart);
		for (int round = 0; round < 3; round++)
		{
			Engine.Step(396);
			Assert.True(m.LoseLabel.activeSelf);
			Engine.Step(65);
		}
		Assert.Equal(4, m.roundCount);
		Assert.True(m.finalScore.activeSelf);
		Assert.Equal("Score : 0", m.finalScore.GetComponent<UILabel>().text);
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
	}
}
