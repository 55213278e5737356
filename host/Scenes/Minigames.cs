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

		// dodging (agi): the field (a hundred of its units a world unit) with its ball spawner, countdown and timer; the balls
		// drop from between the clips; the Player the critter rides on (ParentCritter: the spawner drops a ball over it when it
		// stands still) runs on the floor, slowed by drag, between wall1 and wall2
		SceneChild ("dodging", "bgm", true, typeof(AudioSource));
		Prefab ("Prefabs/dodging_minigame_prefab", go => {
			go.transform.localScale = Vector3.one * 0.01f;
			GameObject player = Part (go, "ParentCritter", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PlayerCollideView));
			player.tag = "Player";
			player.transform.localPosition = new Vector3 (0, -220, 0);
			player.GetComponent<Rigidbody2D> ().drag = 2f;
			player.GetComponent<PlayerCollideView> ().playerSpeed = 20f;
			player.GetComponent<PlayerCollideView> ().stopMoveInterval = 2f;
			Box2D (Blanks (go, "floor", 1) [0], new Vector3 (0, -300, 0), new Vector2 (1200, 100), false);
			Box2D (Blanks (go, "wall1", 1) [0], new Vector3 (-550, 0, 0), new Vector2 (100, 800), true);
			Box2D (Blanks (go, "wall2", 1) [0], new Vector3 (550, 0, 0), new Vector2 (100, 800), true);
			var balls = go.AddComponent<FallingBallsManagerView> ();
			balls.parentCritter = player;
			Wire (balls, 0);
			balls.clipUpLeft.localPosition = new Vector3 (-500, 400, 0);
			balls.clipUpRight.localPosition = new Vector3 (500, 400, 0);
			balls.maxScore = 90;
			balls.scorePerSecond = 10;
			balls.spawnSpeed1 = balls.spawnSpeed2 = balls.spawnSpeed3 = 1f;
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl.AddComponent<UILabel> ();
			var timer = go.GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 30f;
			ScoreBar (Part (go, "ScoreBar", typeof(UIProgressBar)), 1f);
		}, typeof(CountdownView), typeof(MinigameTimerView));
		Prefab ("Prefabs/ball1", go => {
			go.AddComponent<Rigidbody2D> ();
			go.AddComponent<CircleCollider2D> ().isTrigger = true;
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

		// arrow: the game manager (its timer) and what its inspector points at: the character the punch moves, where Rise puts
		// it back, over the ground (landing tells it it was punched), the red line (across the ground where it is put) and the
		// punchee it clones, the final score, the labels and the buttons
		Prefab ("ArrowMinigame/line", go => Box2D (go, Vector3.zero, new Vector2 (0.05f, 2.6f), true), typeof(RedLine));
		SceneChild ("arrow", "Ground", true, go => Box2D (go, new Vector3 (0, -0.9f, 0), new Vector2 (6, 1), false));
		SceneChild ("arrow", "GameManager", true, go => {
			var m = go.GetComponent<GameManager> ();
			m.line = Resources.Load<GameObject> ("ArrowMinigame/line");
			m.Punchee = Resources.Load<GameObject> ("ArrowMinigame/Punchee");
			m.Character.transform.position = new Vector3 (1.40222f, -0.1156485f, 0);
			foreach (Type part in new[] { typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Rise) })
				m.Character.AddComponent (part);
			m.Character.GetComponent<BoxCollider2D> ().size = new Vector2 (0.4f, 0.5f);
			m.finalScore.AddComponent<UILabel> ();
			m.finalScore.AddComponent<WinManager> ();
			foreach (GameObject hidden in new[] { m.finalScore, m.WinLabel, m.LoseLabel, m.RetryButton })
				hidden.SetActive (false);
			Button (m.TapToStart, m.DisableTapToStart);
			EventDelegate.Add (m.TapToStart.GetComponent<UIButton> ().onClick, m.startTime);
			Button (m.RetryButton, m.Retry);
		}, typeof(Timer), typeof(GameManager));

		// jogging (vit): the track (background pieces, a hurdle), the jogger with its controller, the score bar the distance fills
		SceneChild ("jogging", "bgm", true, typeof(AudioSource));
		Prefab ("JoggingPrefabs/Jog_UI_Root", go => {
			go.GetComponent<CountdownView> ().timer = 3f;
			go.GetComponent<CountdownView> ().cntdwnlbl = null;
			var timer = go.GetComponent<MinigameTimerView> ();
			timer.timer = timer.timerControl = 30f;
			// in NGUI units, 360 a world unit (the root of a 720 high screen): the ground pieces the jogger runs on (BG, each
			// drawn left of its place), the hurdle sent round from x 875, that the jogger passes through, the jogger (its box on
			// the placeholder), its jump force and how far below its box the ground check reaches (world units)
			go.transform.localScale = Vector3.one / 360f;
			// the jog view's and the jogger's references point at each other: set before the blanks fill the rest
			var jog = go.AddComponent<MinigameJogView> ();
			jog.bg = Blanks (go, "BG", 2).Select ((b, i) => {
				b.transform.localPosition = new Vector3 (640 + 1280 * i, -300, 0);
				var ground = b.AddComponent<UISprite> ();
				ground.pivot = UIWidget.Pivot.Right;
				ground.SetDimensions (1280, 200);
				var box = b.AddComponent<BoxCollider> ();
				box.center = new Vector3 (-640, 0, 0);
				box.size = new Vector3 (1280, 200, 1);
				b.AddComponent<BackgroundView> ();
				return b;
			}).ToList ();
			jog.hurdles = Blanks (go, "Hurdle", 1).Select (b => {
				b.transform.localPosition = new Vector3 (875, -180, 0);
				b.AddComponent<HurdlesView> ();
				b.AddComponent<Rigidbody> ().useGravity = false;
				var box = b.AddComponent<BoxCollider> ();
				box.size = new Vector3 (40, 40, 1);
				box.isTrigger = true;
				return b;
			}).ToList ();
			GameObject jogger = Blanks (go, "Jogger", 1) [0];
			jogger.transform.localPosition = new Vector3 (-400, -160, 0);
			jogger.AddComponent<Rigidbody> ();
			jog.cJogView = jogger.AddComponent<ControllerJogView> ();
			jog.cJogView.mJogView = jog;
			jog.cJogView.up = 120f;
			jog.cJogView.groundCheckVecOffset = 0.1f;
			jog.joggerPlaceHolder = Blanks (jogger, "placeholder", 1) [0];
			jog.joggerPlaceHolder.AddComponent<CritterView> ().cJogView = jog.cJogView;
			var joggerBox = jog.joggerPlaceHolder.AddComponent<BoxCollider> ();
			joggerBox.size = new Vector3 (80, 80, 1);
			jog.cJogView.collideBox = joggerBox;
			jog.cJogView.tapGO = Blanks (jogger, "tap", 1) [0];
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

	// a 2D box of this size on go, placed here (its parent's units): a trigger or solid
	static void Box2D (GameObject go, Vector3 place, Vector2 size, bool trigger)
	{
		go.transform.localPosition = place;
		var box = go.AddComponent<BoxCollider2D> ();
		box.size = size;
		box.isTrigger = trigger;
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
