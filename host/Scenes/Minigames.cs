// The training minigames' scenes and prefabs: what each holds beyond its scene root.
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddMinigames ()
	{
		// training host: the manager view (help pages, tutorial videos), the NGUI root the countdown goes under, the results window
		SceneChild ("training", "ngui", true, go => go.tag = "ngui");
		SceneChild ("training", "MinigameManager", true, go => {
			var v = go.GetComponent<MinigameManagerView> ();
			v.helpGO = Blanks (go, "help", 4);
			v.tutorialVideos = Blanks (go, "tutorialVideo", 4);
			// the tap that ends a first-time tutorial video starts the minigame; "time's up" fades in when the minigame
			// ends, and the fade's end applies the result
			v.tapObj.SetActive (false);
			Button (v.tapObj, v.StartMinigame);
			v.timesUp.SetActive (false);
			EventDelegate.Add (v.timesUp.AddComponent<TweenAlpha> ().onFinished, v.OnFinishedTween);
		}, typeof(MinigameManagerView));
		Prefab ("Prefabs/Countdown", go => {
			go.tag = "CountdownTag";
			go.AddComponent<UILabel> ();
			Blanks (go, "collider", 1) [0].AddComponent<BoxCollider> ();
		});
		Prefab ("NewUI/EndTrainingResultsUIv2", go => {
			var v = go.GetComponent<EndTrainingResultsUIView> ();
			v.incValLbls = Blanks (go, "incVal", 5).Select (b => b.AddComponent<UILabel> ()).ToArray ();
			Button (Blanks (go, "nextBtn", 1) [0], v.OnClickNext);
		}, typeof(EndTrainingResultsUIView));

		// dodging (agi): the player the critter rides on, the field with its ball spawner, countdown and timer
		SceneChild ("dodging", "bgm", true, typeof(AudioSource));
		SceneChild ("dodging", "Player", true, go => {
			go.tag = "Player";
			go.AddComponent<Rigidbody2D> ();
			go.GetComponent<PlayerCollideView> ().stopMoveInterval = 2f;
		}, typeof(PlayerCollideView));
		Prefab ("Prefabs/dodging_minigame_prefab", go => {
			var balls = go.GetComponent<FallingBallsManagerView> ();
			balls.maxScore = 90;
			balls.scorePerSecond = 10;
			balls.spawnSpeed1 = balls.spawnSpeed2 = balls.spawnSpeed3 = 1f;
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl.AddComponent<UILabel> ();
			var timer = go.GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 30f;
			ScoreBar (Part (go, "ScoreBar", typeof(UIProgressBar)), 1f);
		}, typeof(FallingBallsManagerView), typeof(CountdownView), typeof(MinigameTimerView));
		Prefab ("Prefabs/ball1", go => {
			go.AddComponent<Rigidbody2D> ();
			go.AddComponent<Collider2D> ().isTrigger = true;
			Blanks (go, "dust", 1) [0].SetActive (false);
		}, typeof(FallingScript));
		// each critter type's prefab (its battle parts are in Battle.cs) also holds what the minigames and the profile look up on it
		foreach (string url in CritterLookup.CritterReference ().Values.Select (t => t.urlGameObject).Distinct ().ToList ())
			Prefab (url, go => {
				Blanks (go, "ground_shad", 1) [0].AddComponent<SpriteRenderer> ();
				Blanks (go, "body", 1) [0].AddComponent<Animator> ();
				Blanks (go, "MINIGAME_BOOK", 1);
			});

		Prefab ("ui_camp_minigame", typeof(CircleView));

		// where the tap effects go, shared by the minigames' tap buttons
		SceneChild ("training", "tapcontainer", true, go => go.tag = "tapcontainer");

		// strength (str): the gym UI (tap button, meter, timers, labels, critter container) and the field (punching bag, target flag)
		SceneChild ("lifting", "bgm", true, typeof(AudioSource));
		Prefab ("StrengthMinigame/StrMinigame", go => {
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl = null;
			Part (go, "RealCritterContainer", typeof(CritterContainerView));
			Part (go, "Field Container");
			GameObject up = Part (go, "UpButton", typeof(BoxCollider), typeof(UIEventTrigger), typeof(UpButtonView));
			EventDelegate.Add (up.GetComponent<UIEventTrigger> ().onPress, up.GetComponent<UpButtonView> ().UpButtonTapped);
			EventDelegate.Add (up.GetComponent<UIEventTrigger> ().onRelease, up.GetComponent<UpButtonView> ().NotTapping);
			Part (go, "Meter", typeof(MeterView));
			Part (go, "Pause", typeof(PauseView));
			Part (go, "Time", typeof(UILabel), typeof(TimerView));
			Part (go, "Distance", typeof(UILabel), typeof(DistanceLabelView));
			Part (go, "Points", typeof(UILabel), typeof(TotalDistanceLabelView));
			var timer = Part (go, "Timer", typeof(MinigameTimerView)).GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 20f;
			ScoreBar (Part (go, "ScoreBar", typeof(UIProgressBar)), 0f);
		}, typeof(TapToStartView), typeof(CountdownView));
		Prefab ("StrengthMinigame/Field", go => {
			// the punching bag at its start (where CleanUp puts it back), slowed as it slides
			var person = Part (go, "Person", typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(CharacterView));
			person.transform.localPosition = new Vector3 (0.4623221f, 0.1f, 0);
			person.GetComponent<Rigidbody2D> ().drag = 2f;
			Part (go, "Flag", typeof(FlagView));
		});

		// word (int): the library UI: the word's letter slots, six letter buttons, countdown and timer
		SceneChild ("reading", "bgm", true, typeof(AudioSource));
		Prefab ("IntelMinigame/UI Root", go => {
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl = null;
			var timer = go.GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 20f;
			var word = Part (go, "Word", typeof(WordTextboxView)).GetComponent<WordTextboxView> ();
			word.letterDisplay = Blanks (word.gameObject, "letter", 5).Select (b => b.AddComponent<UILabel> ()).ToArray ();
			word.letterGFX = Blanks (word.gameObject, "gfx", 2);
			var manager = Part (go, "GameManager", typeof(GameManagerView)).GetComponent<GameManagerView> ();
			manager.displayWord = "";
			manager.progressBar.AddComponent<UIProgressBar> ();
			ScoreBar (manager.progressBar, 0f);
			manager.Buttons = Blanks (manager.gameObject, "Button", 6).Select (b => {
				b.AddComponent<BoxCollider> ();
				b.AddComponent<UISprite> ();
				var v = b.AddComponent<ButtonView> ();
				v.wordbutton = Blanks (b, "Label", 1) [0].AddComponent<UILabel> ();
				EventDelegate.Add (b.AddComponent<UIButton> ().onClick, v.OnClickButton);
				return b;
			}).ToArray ();
		}, typeof(CountdownView), typeof(MinigameTimerView));

		// arrow: the game manager (its timer) and what its inspector points at: the character the punch moves (its contact
		// tells it was punched), the red line and the punchee it clones, the final score, the labels and the buttons
		Prefab ("ArrowMinigame/line", go => go.AddComponent<Collider2D> ().isTrigger = true, typeof(RedLine));
		SceneChild ("arrow", "GameManager", true, go => {
			var m = go.GetComponent<GameManager> ();
			m.line = Resources.Load<GameObject> ("ArrowMinigame/line");
			m.Punchee = Resources.Load<GameObject> ("ArrowMinigame/Punchee");
			foreach (Type part in new[] { typeof(Rigidbody2D), typeof(Collider2D), typeof(Rise) })
				m.Character.AddComponent (part);
			m.finalScore.AddComponent<UILabel> ();
			m.finalScore.AddComponent<WinManager> ();
			foreach (GameObject hidden in new[] { m.finalScore, m.WinLabel, m.LoseLabel, m.RetryButton })
				hidden.SetActive (false);
			Button (m.TapToStart, m.DisableTapToStart);
			EventDelegate.Add (m.TapToStart.GetComponent<UIButton> ().onClick, m.startTime);
			Button (m.RetryButton, m.Retry);
		}, typeof(Timer), typeof(GameManager));

		// jogging (vit): the track (background pieces, hurdles), the jogger with its controller, the score bar the distance fills
		SceneChild ("jogging", "bgm", true, typeof(AudioSource));
		Prefab ("JoggingPrefabs/Jog_UI_Root", go => {
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl = null;
			var timer = go.GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 30f;
			// the jog view's and the jogger's references point at each other: set before the blanks fill the rest
			var jog = go.AddComponent<MinigameJogView> ();
			jog.bg = Blanks (go, "BG", 2).Select (b => { b.AddComponent<BackgroundView> (); return b; }).ToList ();
			jog.hurdles = Blanks (go, "Hurdle", 2).Select (b => {
				b.AddComponent<HurdlesView> ();
				b.AddComponent<Rigidbody> ();
				b.AddComponent<BoxCollider> ();
				return b;
			}).ToList ();
			GameObject jogger = Blanks (go, "Jogger", 1) [0];
			jogger.AddComponent<Rigidbody> ();
			jog.cJogView = jogger.AddComponent<ControllerJogView> ();
			jog.cJogView.mJogView = jog;
			jog.cJogView.collideBox = jogger.AddComponent<BoxCollider> ();
			jog.cJogView.tapGO = Blanks (jogger, "tap", 1) [0];
			jog.joggerPlaceHolder = Blanks (jogger, "placeholder", 1) [0];
			jog.joggerPlaceHolder.AddComponent<CritterView> ().cJogView = jog.cJogView;
			Button (Blanks (go, "TapArea", 1) [0], jog.cJogView.OnClickTap);
			GameObject bar = Part (go, "ScoreBar", typeof(UIProgressBar));
			ScoreBar (bar, 0f);
			jog.progressbar = bar.GetComponent<UIProgressBar> ();
			jog.scoreprogress = go;
			Wire (jog, 0);
		}, typeof(CountdownView), typeof(MinigameTimerView));
	}

	// the score bar a minigame's score fills or drains (on its UIProgressBar, from value): its grade texts, each animated; no thumb
	static void ScoreBar (GameObject bar, float value)
	{
		bar.GetComponent<UIProgressBar> ().value = value;
		var score = bar.AddComponent<MinigameScoreManagerView> ();
		score.animatedTextGfx = Blanks (bar, "resultText", 3);
		foreach (GameObject text in score.animatedTextGfx)
			Blanks (text, "anim", 1) [0].AddComponent<Animator> ();
		Wire (score, 0);
		score.scoreBarThumb = null;
	}

	// a child of go carrying these scripts, their inspector references filled
	static GameObject Part (GameObject go, string name, params Type[] scripts)
	{
		GameObject child = Blanks (go, name, 1) [0];
		foreach (Type script in scripts)
			Wire (child.AddComponent (script), 0);
		return child;
	}
}
