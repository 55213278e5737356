/*
 * Runs one training-minigame session and turns its score into changes to the critter being
 * trained. OnRegister subscribes handlers to injected and view signals, copies the stat and
 * critter from the config into the minigame, and starts the view's init coroutine. After the scene
 * transition ends, a short coroutine chain waits until the minigame reports it is loaded, then
 * either starts the game or plays a first-time tutorial dialogue. A final score plays the view's
 * alpha tween; when the tween finishes, achievements are checked and OnMinigameFinalScore applies
 * stat, maturity, stress, hunger and illness changes, with rules that vary by
 * Networking.CorporateSettings. Assistant dialogues are chained through assistant.HideEvent: each
 * handler removes itself and subscribes the next, so every dismissal advances exactly one step.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace zalsario
{
	public class MinigameManagerMediator : Mediator
	{
		#region Post Dependency injection
		
		[Inject]
		public MinigameManagerView view { get; set; }
		
		[Inject]
		public IMinigame minigame {get;set;} 

		[Inject]
		public IMinigameConfig minigameConfig {get;set;}
		
		[Inject]
		public MinigameFinalScoreSignal minigameFinalScore { get; set; }
		
		[Inject]
		public ShowAssistantSignal showAssistantSignal {get;set;}
		
		[Inject]
		public HideAssistantSignal hideAssistantSignal {get;set;}
		
		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistantSignal {get;set;}
		
		[Inject]
		public IAssistant assistant {get;set;} 
		
		[Inject]
		public IGameSettingsModel gameSettings {get;set;} 

		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public IPlayer player {get;set;} 

		[Inject]
		public StartMinigame startMinigameSignal {get;set;}

		[Inject]
		public ITutorial tutorial {get;set;}

		[Inject]
		public PauseMinigameSignal pauseMinigameSignal {get;set;}

		[Inject]
		public OnSkipMinigameSignal skipMiniGame {get;set;}

		[Inject]
		public TutorialHelpSignal tutorialHelpSignal {get;set;}

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition {get;set;}

		[Inject]
		public EnterABSceneTransitionSignal enterABSceneTransitionSignal {get;set;}

		[Inject]
		public ExitSceneTransitionSignal exitSceneTransition {get;set;}

		[Inject]
		public IGameEventMetricsManager metricsManager {get;set;} 

		[Inject]
		public SyncScoreBarToMinigameScoreSignal scoreSyncSignal {get;set;}

		[Inject]
		public MinigameReadyToStartSignal minigameReadyToStartSignal {get;set;}

		[Inject]
		public IPlayeraAchievementsManager apm {get;set;} 

		[Inject]
		public StartGameSignal startGame {get;set;}

		[Inject]
		public InstantiateEndTrainingResultsSignal showTrainingResultsSignal {get;set;}

		/// <summary>
		/// Last result received through scoreSyncSignal (see SyncScore); OnMinigameFinalScore reads
		/// it and forces it to OK when the view reports the game was skipped.
		/// </summary>
		private MINIGAME_RESULT result;
		/// <summary>
		/// Set by minigameReadyToStartSignal and polled each frame by
		/// WaitBeforeDispatchingStartMinigameSignal; OnFinishedWaitingForMinigameLoading resets it
		/// to false after use.
		/// </summary>
		private bool minigameLoadingFinished;
		/// <summary>
		/// True from OnStartGame until OnMinigameFinalScore; while true, Update adds frame time to
		/// trainingTime under the TELNOTIX setting.
		/// </summary>
		private bool isTimerStart;
		/// <summary>
		/// Seconds of play accumulated by Update; IncreaseStats reports it with two decimals in the
		/// TELNOTIX training metric.
		/// </summary>
		private float trainingTime;
		private string critterName;
		/// <summary>
		/// Set when an adult critter's maturity string changes after training; OnHideAssistant then
		/// plays the evolve effect instead of returning to camp.
		/// </summary>
		private bool changedMaturity;
		#endregion

		/// <summary>
		/// Wires every listener before view.init starts, so signals raised during initialisation
		/// already reach this mediator.
		/// </summary>
		public override void OnRegister()
		{
			Debug.Log("START MINIGAME MEDIATOR");

			minigameLoadingFinished = false;
			tutorialHelpSignal.AddListener(OnTutorial);
			minigameFinalScore.AddListener(OnReceiveMinigameFinalScore);
			exitSceneTransition.AddListener(OnFinishedLoadingContexts);
			minigameReadyToStartSignal.AddListener(OnMinigameReady);
			startGame.AddListener(OnStartGame);
			view.pauseButtonSignal.AddListener(OnPause);
			view.minigameScoreType.AddListener(OnMinigameScoreType);
			view.finishedTweenAlpha.AddListener(CheckAchievements);
			view.resumeButtonSignal.AddListener(OnResume);
			view.onClickSkipSignal.AddListener(SkipMiniGame);
			view.finishedWaitingForMinigameLoading.AddListener(OnFinishedWaitingForMinigameLoading);

			// The stat and critter are copied from the config only when it names a critter;
			// otherwise the minigame keeps whatever values it already holds.
			if(minigameConfig.critterToTrain != null)
			{
				minigame.statToTrain = minigameConfig.statToTrain;
				minigame.critterToTrain = minigameConfig.critterToTrain;
			}
			StartCoroutine(view.init(minigame));
			scoreSyncSignal.AddListener(SyncScore);
		}
		
		/// <summary>
		/// Removes each listener added in OnRegister so no handler runs on this mediator after it
		/// is removed.
		/// </summary>
		public override void OnRemove()
		{
			tutorialHelpSignal.RemoveListener(OnTutorial);
			minigameFinalScore.RemoveListener(OnReceiveMinigameFinalScore);
			exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);
			minigameReadyToStartSignal.RemoveListener(OnMinigameReady);
			startGame.RemoveListener(OnStartGame);
			view.pauseButtonSignal.RemoveListener(OnPause);
			view.minigameScoreType.RemoveListener(OnMinigameScoreType);
			view.finishedTweenAlpha.RemoveListener(CheckAchievements);
			view.resumeButtonSignal.RemoveListener(OnResume);
			view.onClickSkipSignal.RemoveListener(SkipMiniGame);
			view.finishedWaitingForMinigameLoading.RemoveListener(OnFinishedWaitingForMinigameLoading);
			scoreSyncSignal.RemoveListener(SyncScore);
		}
		private void SyncScore(MINIGAME_RESULT mr) { result = mr; }
		private void OnMinigameScoreType(MINIGAME_SCORE_TYPE scoreType)
		{
			minigame.minigameScoreType = scoreType;
		}
		
		/// <summary>
		/// Handler for exitSceneTransition: the intro starts only once the scene transition has
		/// finished, and the view then receives the current game settings.
		/// </summary>
		public void OnFinishedLoadingContexts() 
		{
			DispatchStartIntro(minigame.statToTrain);
			OnUpdateGameSettings();
		}
		
		private void OnUpdateGameSettings()
		{
			view.OnUpdateGameSettings(gameSettings);
		}
		
		/// <summary>
		/// Both branches start a coroutine that waits one frame and then runs
		/// WaitBeforeDispatchingStartMinigameSignal, so the tutorial flag only decides which
		/// wrapper coroutine is used.
		/// </summary>
		private void DispatchStartIntro(string attribute)
		{
			if(gameSettings.isTutorialFinished == false)
				StartCoroutine(StartMinigameTutorial(attribute));	
			else
				StartCoroutine(StartMinigameImmediately());
		}
		
		private void OnMinigameReady()
		{
			minigameLoadingFinished = true;
		}

		/// <summary>
		/// Hides the view's cover and starts the training timer that Update advances.
		/// </summary>
		private void OnStartGame()
		{
			NGUITools.SetActive(view.cover, false);
			isTimerStart = true;
		}

		/// <summary>
		/// Unity per-frame callback; time is counted only under the TELNOTIX setting and only while
		/// the timer flag is set.
		/// </summary>
		private void Update()
		{
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				if(isTimerStart)
				     trainingTime += Time.deltaTime;
			}
		}
		
		/// <summary>
		/// Waits one frame, then for the LIFTING, READING, JOGGING and DODGING score types polls
		/// every frame until minigameLoadingFinished is true; any other score type goes on after
		/// that first frame. It then calls the same handler the view's
		/// finishedWaitingForMinigameLoading signal uses.
		/// </summary>
		private IEnumerator WaitBeforeDispatchingStartMinigameSignal() {
			yield return null;
			if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.LIFTING)
			{
				while(minigameLoadingFinished == false)
				{
					yield return null;
				}
			}else if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.READING)
			{
				while(minigameLoadingFinished == false)
				{
					yield return null;
				}
			}else if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.JOGGING)
			{
				while(minigameLoadingFinished == false)
				{
					yield return null;
				}
			}else if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.DODGING)
			{
				while(minigameLoadingFinished == false)
				{
					yield return null;
				}
			}
			OnFinishedWaitingForMinigameLoading();
		}
		
		private IEnumerator StartMinigameImmediately() {
			yield return null;
			StartCoroutine(WaitBeforeDispatchingStartMinigameSignal());
		}
		
		private IEnumerator StartMinigameTutorial(string attribute) 
		{
			yield return null;
			
			StartCoroutine(WaitBeforeDispatchingStartMinigameSignal());
		}
		
		/// <summary>
		/// Sets the tutorial status before starting, so the tutorial stage is advanced whenever the
		/// help panel is closed through OnTutorial.
		/// </summary>
		private void OnMinigameTutorial()
		{
			tutorial.tutorialStatus = TUTORIAL_STATUS.BEFORE_QUEST_WORLD;
			StartCoroutine(StartMinigame());
		}
		public IEnumerator StartMinigame() {
			yield return null;	
			StartCoroutine(WaitBeforeDispatchingStartMinigameSignal());
		}

		/// <summary>
		/// Skipped games are treated as OK; the tween started here leads, through
		/// view.finishedTweenAlpha, to CheckAchievements and then the score processing.
		/// </summary>
		private void OnReceiveMinigameFinalScore(MINIGAME_RESULT minigameResult) 
		{
			if(view.GetIsSkipped() == true)
			{
				minigameResult = MINIGAME_RESULT.OK;
			}
			view.PlayTweenAlpha();
		}
		
		/// <summary>
		/// The Trainer achievement is checked only when connected and past the main tutorial; both
		/// network callbacks and the offline branch end in OnMinigameFinalScore, so scoring never
		/// depends on the request succeeding.
		/// </summary>
		private void CheckAchievements()
		{
			if(networking.isConnected && gameSettings.isTutorialFinished) {
				networking.GetUserAchievements(GetUserAchievementsSuccess, GetUserAchievementsFailed);
			}else{
				OnMinigameFinalScore();
			}
		}
		
		/// <summary>
		/// Applies the training outcome. Under TELNOTIX and MIRIZO only IncreaseAdultStat runs;
		/// under other settings the path depends on maturity and also applies illness, stress and
		/// hunger.
		/// </summary>
		private void OnMinigameFinalScore()
		{
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
			}

			isTimerStart = false;

			// A critter whose four stats all still equal its type's defaults from CritterLookup
			// has never been trained, so HasTrainedOnce is recorded for it.
			critterName = minigame.critterToTrain.name;
			ICritterTypeLookup reference = CritterLookup.CritterReference(minigame.critterToTrain.type);
			int curAgi = minigame.critterToTrain.GetAgi();
			int curStr = minigame.critterToTrain.GetStr();
			int curIntel = minigame.critterToTrain.GetIntel();
			int curVit = minigame.critterToTrain.GetVit();

			if(curAgi == reference.agiDefault && curStr == reference.strDefault && curIntel == reference.intDefault && curVit == reference.vitDefault)
			{
				Debug.Log("FIRST TRAINING!");

				minigame.critterToTrain.HasTrainedOnce ();
			}else{
				Debug.Log("ALREADY TRAINED ONCE!");
			}

			// Kept as the pre-training maturity and replaced by the return value of the Decrease
			// calls, so comparing it with the old stage detects a stage change.
			string critMaturity = minigame.critterToTrain.GetMaturity().ToLower();

			if(view.GetIsSkipped() == true)
			{
				result = MINIGAME_RESULT.OK;
			}

			CallMetrics(minigame.statToTrain, result);

			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO)
			{
				//CALCULATE LIFE STAGES
				switch(minigame.critterToTrain.GetMaturity().ToLower())
				{
				// Stress chooses how many juvenile points are removed: under 30 removes 3, 30 to
				// 39 removes 5, 40 to 49 removes 7, and 50 or more removes 9. For example, stress
				// 35 removes 5.
				case "juvenile":
					IncreaseJuvenileStat(result);
					if(minigame.critterToTrain.GetStress() < 30)
					{
						critMaturity = minigame.critterToTrain.DecreaseJuvenilePoints(3);
					}else if(minigame.critterToTrain.GetStress() >= 30 && minigame.critterToTrain.GetStress() < 40)
					{
						critMaturity = minigame.critterToTrain.DecreaseJuvenilePoints(5);
					}else if(minigame.critterToTrain.GetStress() >= 40 && minigame.critterToTrain.GetStress() < 50)
					{
						critMaturity = minigame.critterToTrain.DecreaseJuvenilePoints(7);
					}else{
						critMaturity = minigame.critterToTrain.DecreaseJuvenilePoints(9);
					}
					// A returned maturity other than juvenile means the critter became an adult in
					// this session, which counts toward the CRITTER_ADULT achievement.
					if(critMaturity != "juvenile")
					{
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_ADULT, 1);
					}
					break;
				// Same stress bands as the juvenile case, applied to adult points; leaving the
				// adult stage also sets changedMaturity for OnHideAssistant.
				case "adult":
					IncreaseAdultStat(result);

					if(minigame.critterToTrain.GetStress() < 30)
					{
						critMaturity = minigame.critterToTrain.DecreaseAdultPoints(3);
					}else if(minigame.critterToTrain.GetStress() >= 30 && minigame.critterToTrain.GetStress() < 40)
					{
						critMaturity = minigame.critterToTrain.DecreaseAdultPoints(5);
					}else if(minigame.critterToTrain.GetStress() >= 40 && minigame.critterToTrain.GetStress() < 50)
					{
						critMaturity = minigame.critterToTrain.DecreaseAdultPoints(7);
					}else{
						critMaturity = minigame.critterToTrain.DecreaseAdultPoints(9);
					}
					if(critMaturity != "adult")
					{
						apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_MATURE, 1);
						changedMaturity = true;
					}
					break;
				// Elderly critters gain no stats; the dialogue only waits to be dismissed so
				// OnHideAssistant can continue the flow.
				case "elderly":
					showAssistantSignal.Dispatch("TRAINING OVER!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					assistant.HideEvent += OnHideAssistant;
					break;
				default:
					break;
				}

				// Random.value lies in [0,1], so the roll lies in [0,100]. The threshold is half
				// of the hunger above 25: hunger 65 gives (65-25)*0.5 = 20, about a 20% chance,
				// and hunger 25 or below gives a threshold of zero or less, so illness is never
				// gained.
				float chanceOfIllness = UnityEngine.Random.value * 100f;
				if(chanceOfIllness < ((minigame.critterToTrain.GetHunger() - 25) * .5f))
				{
					minigame.critterToTrain.GainIllness();
				}

				// Better results cost less: GREAT adds 5 stress and 3 hunger, GOOD adds 7 and 4,
				// and OK or any other result adds 10 and 5.
				switch(result)
				{
				case MINIGAME_RESULT.GREAT:
					minigame.critterToTrain.IncreaseStress(5);
					minigame.critterToTrain.IncreaseHunger(3);
					break;
				case MINIGAME_RESULT.GOOD:
					minigame.critterToTrain.IncreaseStress(7);
					minigame.critterToTrain.IncreaseHunger(4);
					break;
				case MINIGAME_RESULT.OK:
					minigame.critterToTrain.IncreaseStress(10);
					minigame.critterToTrain.IncreaseHunger(5);
					break;
				default:
					minigame.critterToTrain.IncreaseStress(10);
					minigame.critterToTrain.IncreaseHunger(5);
					break;
				}
			}else{
				IncreaseAdultStat(result);
			}
		}

		/// <summary>
		/// Juvenile gains are flat: GREAT gives 3 (2 when illness equals 10), GOOD gives 2,
		/// anything else gives 1. The stat key chooses which stat rises; an unrecognised key raises
		/// nothing but the dialogue is still shown.
		/// </summary>
		private void IncreaseJuvenileStat(MINIGAME_RESULT result)
		{
			string statToIncrease = string.Empty;
			string resultText = string.Empty;
			int result_ = 0;
			switch(result)
			{
			case MINIGAME_RESULT.GREAT:
				resultText = "was fantastic!";
				result_ = 3;
				if(minigame.critterToTrain.illness == 10)
					result_ = 2;
				break;
			case MINIGAME_RESULT.GOOD:
				resultText = "went well!";
				result_ = 2;
				break;
			case MINIGAME_RESULT.OK:
				resultText = "was just alright.";
				result_ = 1;
				break;
			default:
				resultText = "was just alright.";
				result_ = 1;
				break;
			}

			switch(minigame.statToTrain)
			{
			case "vit":
				statToIncrease = "Vitality";
			
				minigame.critterToTrain.IncreaseVit(result_);
				
				break;
			case "str":
				statToIncrease = "Strength";
			
				minigame.critterToTrain.IncreaseStr(result_);
				
				
				break;
			case "int":
				statToIncrease = "Intelligence";
			
				minigame.critterToTrain.IncreaseIntel(result_);
				
				
				break;
			case "agi":
				statToIncrease = "Agility";
			
				minigame.critterToTrain.IncreaseAgi(result_);

				
				break;
			}
			// Only the word for the creature differs between settings; the [ffffff] tag colours
			// the number in the assistant label.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				showAssistantSignal.Dispatch("The training " + resultText +" Your creature's " + statToIncrease + " increased by [ffffff]" + result_ + "!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				showAssistantSignal.Dispatch("The training " + resultText +" Your animonster's " + statToIncrease + " increased by [ffffff]" + result_ + "!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}else{
				showAssistantSignal.Dispatch("The training " + resultText +" Your critter's " + statToIncrease + " increased by [ffffff]" + result_ + "!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}
			// Dismissing this result dialogue runs OnHideAssistant, which saves the player and
			// leaves the scene.
			assistant.HideEvent += OnHideAssistant;
			
		}
		
		/// <summary>
		/// Adult gains scale with result. Under TELNOTIX and MIRIZO the chosen stat's rating is
		/// handed to IncreaseStats, which applies the change; under other settings the rating plus
		/// a random bonus is added here and shown in a dialogue.
		/// </summary>
		private void IncreaseAdultStat(MINIGAME_RESULT result)
		{
			string statToIncrease = string.Empty;
			string resultText = "was just alright. ";
			int addValue = 0;
			float multiplier = 0.10f;
			int bonusGain = 0;
			switch(result)
			{
			case MINIGAME_RESULT.GREAT:
				resultText = "was fantastic! ";
				multiplier = 0.20f;
				bonusGain = 20;
				break;
			case MINIGAME_RESULT.GOOD:
				resultText = "went well! ";
				multiplier = 0.15f;
				bonusGain = 10;
				break;
			}
			// The illness downgrade happens after the text and bonusGain were chosen from GREAT,
			// so an ill critter still gets the GREAT text and bonus 20 but the GOOD roll and HP
			// gain.
			if(result == MINIGAME_RESULT.GREAT)
			{
				if(minigame.critterToTrain.illness == 10)
					result = MINIGAME_RESULT.GOOD;
			}
			float hunger = minigame.critterToTrain.GetHungerReductionPoints();
			float stress = minigame.critterToTrain.GetStressReductionPoints();
			switch(minigame.statToTrain)
			{
			case "vit":
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					statToIncrease = "Physical Defense";
					addValue = minigame.critterToTrain.stats.defRating;
				}else{
					statToIncrease = "Vitality";

					int vitRating = 0;
					// The integer Random.Range excludes its maximum, so GREAT adds 6 or 7 and GOOD
					// adds 3 or 4 to the rating; for example, rating 10 with GREAT gives 16 or 17.
					// The same rule is used for the other three stats.
					if(result == MINIGAME_RESULT.GREAT){
						vitRating = minigame.critterToTrain.GetVitRating() + UnityEngine.Random.Range(6,8);
					}else if(result == MINIGAME_RESULT.GOOD){
						vitRating = minigame.critterToTrain.GetVitRating() + UnityEngine.Random.Range(3,5);
					}else{
						vitRating = minigame.critterToTrain.GetVitRating();
					}
					addValue = vitRating;

					minigame.critterToTrain.IncreaseVit(addValue);

				}
				break;
			case "str":
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					statToIncrease = "Attack";
					addValue = minigame.critterToTrain.stats.strRating;
				}else{
					statToIncrease = "Strength";
				
					int strRating = 0;
					if(result == MINIGAME_RESULT.GREAT){
						strRating = minigame.critterToTrain.GetStrRating() + UnityEngine.Random.Range(6,8);
					}else if(result == MINIGAME_RESULT.GOOD){
						strRating = minigame.critterToTrain.GetStrRating() + UnityEngine.Random.Range(3,5);
					}else{
						strRating = minigame.critterToTrain.GetStrRating();
					}
					addValue = strRating;

					minigame.critterToTrain.IncreaseStr(addValue);

				}
				break;
			case "int":
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					statToIncrease = "Magical Defense";
					addValue = minigame.critterToTrain.stats.intelRating;
				}else{
					statToIncrease = "Intelligence";
		
					int intRating = 0;
					if(result == MINIGAME_RESULT.GREAT){
						intRating = minigame.critterToTrain.GetIntelRating() + UnityEngine.Random.Range(6,8);
					}else if(result == MINIGAME_RESULT.GOOD){
						intRating = minigame.critterToTrain.GetIntelRating() + UnityEngine.Random.Range(3,5);
					}else{
						intRating = minigame.critterToTrain.GetIntelRating();
					}
					addValue = intRating;

					minigame.critterToTrain.IncreaseIntel(addValue);

				}
				break;
			case "agi":
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					statToIncrease = "Speed";
					addValue = minigame.critterToTrain.stats.agiRating;
				}else{
					statToIncrease = "Agility";

					int agiRating = 0;
					if(result == MINIGAME_RESULT.GREAT){
						agiRating = minigame.critterToTrain.GetAgiRating() + UnityEngine.Random.Range(6,8);
					}else if(result == MINIGAME_RESULT.GOOD){
						agiRating = minigame.critterToTrain.GetAgiRating() + UnityEngine.Random.Range(3,5);
					}else{
						agiRating = minigame.critterToTrain.GetAgiRating();
					}
					addValue = agiRating;
					
					minigame.critterToTrain.IncreaseAgi(addValue);

				}
				break;
			}

			// These settings defer the actual stat change to IncreaseStats; the other branch
			// subscribes OnHideAssistant before dispatching so the dismissal of this dialogue is
			// not missed.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				IncreaseStats(minigame.statToTrain, addValue, bonusGain, result, minigame.critterToTrain);
			}else{
				assistant.HideEvent += OnHideAssistant;

				showAssistantSignal.Dispatch("The training outcome " + resultText + minigame.critterToTrain.name + "'s " + statToIncrease + " increased by [00FF00]" + addValue + "[-]!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}

		}
		/// <summary>
		/// Computes gains for all four stats, shows them in the results UI, and then applies only
		/// the main stat plus the bonus, capped by maturity. It does nothing beyond a message once
		/// adult points are at their maximum.
		/// </summary>
		private void IncreaseStats(string mainStat, int incVal, int bonusGain, MINIGAME_RESULT result, Critter critter)
		{
			hideAssistantSignal.Dispatch();
			if(critter.GetAdultPoints() >= critter.stats.maxAdultPoints)
			{
				showAssistantSignal.Dispatch(critter.name + " has reached full maturity and can no longer gain stat increases from training", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				assistant.HideEvent += OnHideAssistant;
			}else{
				
				minigame.critterToTrain.trainingSessionsBeforeMax++;

				float hunger = minigame.critterToTrain.GetHungerReductionPoints();
				float stress = minigame.critterToTrain.GetStressReductionPoints();
				// Attack and speed are reduced by the stress factor, protection and defence by the
				// hunger factor; rating 20 with factor 0.25 gives (int)(20*0.75) = 15. The cast
				// drops fractions.
				int incStr = (int)(critter.stats.strRating * (1f - (stress)));
				int incAgi = (int)(critter.stats.agiRating * (1f - (stress)));
				int incIntel = (int)(critter.stats.intelRating * (1f - (hunger)));
				int incDef = (int)(critter.stats.defRating * (1f - (hunger)));

				// Order matters to the results UI: strength, agility, intelligence, defence, then
				// bonus. The values are taken before the bonus is added and before the cap below.
				int[] incStats = new int[5];
				incStats[0] = incStr;
				incStats[1] = incAgi;
				incStats[2] = incIntel;
				incStats[3] = incDef;
				incStats[4] = bonusGain;

				showTrainingResultsSignal.Dispatch(mainStat, incStats, result, critter);

				// During the tutorial there is no assistant dialogue here, so closing the results
				// UI is what calls OnHideAssistant.
				if(!gameSettings.isTutorialFinished)
				{
					GameObject.Find("EndTrainingResultsUI(Clone)").GetComponent<EndTrainingResultsUIView>().trainingDelegate += new EndTrainingResultsUIView.EndTrainingDelegate(OnHideAssistant);
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					// The flag is cleared before the ad is shown, so this path shows at most one
					// ad until something sets the flag true again.
					if(MainBootstrap.isOkToShowAdd)
					{
						Debug.Log("SHOW AD!");
						MainBootstrap.isOkToShowAdd = false;
						Heyzap.HZInterstitialAd.Show();
					}
				}
				// Only the main stat receives the bonus, and the gain is cut so that adult points
				// do not go past the maximum: adult points 90, max 100, gain 15+20=35 gives 10.
				// The int key raises protection, and any key other than vit, str or int falls to
				// the agility branch.
				if(mainStat.Equals("vit"))
				{
					incDef += bonusGain;
					if(minigame.critterToTrain.trainingAttributes.adultPoints + incDef > minigame.critterToTrain.stats.maxAdultPoints)
					{
						incDef = minigame.critterToTrain.stats.maxAdultPoints - minigame.critterToTrain.trainingAttributes.adultPoints;
					}
					critter.IncreaseDef(incDef);
					minigame.critterToTrain.IncreaseAdultPoints(incDef);
				}else if(mainStat.Equals("str"))
				{
					incStr += bonusGain;
					if(minigame.critterToTrain.trainingAttributes.adultPoints + incStr > minigame.critterToTrain.stats.maxAdultPoints)
					{
						incStr = minigame.critterToTrain.stats.maxAdultPoints - minigame.critterToTrain.trainingAttributes.adultPoints;
					}
					critter.IncreaseStr(incStr);
					minigame.critterToTrain.IncreaseAdultPoints(incStr);
				}else if(mainStat.Equals("int"))
				{
					incIntel += bonusGain;
					if(minigame.critterToTrain.trainingAttributes.adultPoints + incIntel > minigame.critterToTrain.stats.maxAdultPoints)
					{
						incIntel = minigame.critterToTrain.stats.maxAdultPoints - minigame.critterToTrain.trainingAttributes.adultPoints;
					}
					critter.IncreaseProtection(incIntel);
					minigame.critterToTrain.IncreaseAdultPoints(incIntel);
				}else{
					incAgi += bonusGain;
					if(minigame.critterToTrain.trainingAttributes.adultPoints + incAgi > minigame.critterToTrain.stats.maxAdultPoints)
					{
						incAgi = minigame.critterToTrain.stats.maxAdultPoints - minigame.critterToTrain.trainingAttributes.adultPoints;
					}
					critter.IncreaseAgi(incAgi);
					minigame.critterToTrain.IncreaseAdultPoints(incAgi);
				}

				// OK restores no HP, GOOD restores 20, and GREAT or any other result restores 50.
				if(result == MINIGAME_RESULT.OK)
				{
					critter.IncreaseHP(0);
				}else if(result == MINIGAME_RESULT.GOOD)
				{
					critter.IncreaseHP(20);
				}else{
					critter.IncreaseHP(50);
				}

				if(minigame.critterToTrain.GetAdultPoints() >= minigame.critterToTrain.stats.maxAdultPoints)
				{
					apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.CRITTER_MATURE, 1);
				}
				minigame.critterToTrain.IncreaseStress(8);
				
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					Dictionary<string, string> metricVal = new Dictionary<string, string>();
					metricVal.Add("trainingType", minigame.statToTrain);
					metricVal.Add("trainingResult", result.ToString());
					metricVal.Add("trainingTime", trainingTime.ToString("F2") + "s");
					metricsManager.OmniataTrackEvent("Training", metricVal, player);
				}

				// Sent only on the session that reaches the maximum, with the count of sessions
				// incremented above.
				if(minigame.critterToTrain.GetAdultPoints() >= minigame.critterToTrain.stats.maxAdultPoints)
				{
					Dictionary<string, string> metricVal = new Dictionary<string, string>();
					metricVal.Add("animonster", minigame.critterToTrain.type);
					metricVal.Add("trainingSessionsBeforeMax", minigame.critterToTrain.trainingSessionsBeforeMax.ToString());
					metricsManager.OmniataTrackEvent("Training", metricVal, player);
				}
				
			}
			
		}
		
		/// <summary>
		/// Common exit after the result dialogue or the results UI closes. It detaches itself from
		/// both sources, saves the player, destroys the results UI if present, and then either
		/// plays the evolve effect, returns to camp, or continues the tutorial dialogue chain.
		/// </summary>
		public void OnHideAssistant() 
		{
			assistant.HideEvent -= OnHideAssistant;

			networking.UpdatePlayer(player, delegate(string resultString, object storage){});

			GameObject trainingResults = GameObject.Find("EndTrainingResultsUI(Clone)");
			if(trainingResults != null)
			{
				trainingResults.GetComponent<EndTrainingResultsUIView>().trainingDelegate -= new EndTrainingResultsUIView.EndTrainingDelegate(OnHideAssistant);
				UnityEngine.Object.Destroy(GameObject.Find("EndTrainingResultsUI(Clone)"));
			}

			if(gameSettings.isTutorialFinished)
			{
				if(changedMaturity)
				{
					StartCoroutine(EvolveCritterElderlyTrigger());
				}else{
					enterSceneTransition.Dispatch("camp", false);
				}
			}else{
				// Guest players store tutorial progress under prefixed PlayerPrefs keys so their
				// progress is kept apart.
				string guestPrefix = Networking.staticIsGuest? GuestData.GuestDataPrefix : string.Empty;
				//OLD TUTORIAL STYLE
				if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_DEFAULT)
				{
					// Default style chain: Good job, then OnTrainingOver1, OnTrainingOver2, and
					// OnEndTrainingMinigame, which loads ui_hub.
					assistant.HideEvent += OnTrainingOver1;
					PlayerPrefs.SetInt(guestPrefix + "TutorialStatus", (int)TUTORIAL_QUEST_FLAGS.TRAINING_OVER);
					PlayerPrefs.Save();

					showAssistantSignal.Dispatch("Good job!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}else if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1){
					assistant.HideEvent += OnEndTrainingMinigame;
					PlayerPrefs.SetInt(guestPrefix + "TutorialStatus", (int)TUTORIAL_QUEST_FLAGS.FINISHED_FIRST_TRAINING);
					PlayerPrefs.Save();
					string name = "Animonster";
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
						name = "Animonster";
					}else{
						name = "Critter";
					}
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
						showAssistantSignal.Dispatch("Each time you successfully complete a training session, your " + name + " improves", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					}else{
						showAssistantSignal.Dispatch("Each time you successfully complete a training session, your " + name + " increases its stats. The better you perform, the more stats!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					}
				}
			}
		}
		
		/// <summary>
		/// Second step of the default tutorial chain; it removes itself before subscribing the next
		/// step so a dismissal runs only one step.
		/// </summary>
		private void OnTrainingOver1()
		{
			assistant.HideEvent -= OnTrainingOver1;
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				showAssistantSignal.Dispatch("Each activity gives your creature different stat points. I suggest you find a good balance for each one.", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
				showAssistantSignal.Dispatch("Each activity gives your animonster different stat points. I suggest you find a good balance for each one.", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}else{
				showAssistantSignal.Dispatch("Each activity gives your critter different stat points. I suggest you find a good balance for each one.", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			}
			assistant.HideEvent += OnTrainingOver2;
		}
		
		private void OnTrainingOver2()
		{		
			assistant.HideEvent -= OnTrainingOver2;
			assistant.HideEvent += OnEndTrainingMinigame;
			showAssistantSignal.Dispatch("Let's head back to the camp center now.", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
		}
		/// <summary>
		/// Last step of both tutorial chains; leaves for the ui_hub scene.
		/// </summary>
		private void OnEndTrainingMinigame()
		{
			assistant.HideEvent -= OnEndTrainingMinigame;
			enterSceneTransition.Dispatch("ui_hub", false);
		}
		/// <summary>
		/// data is expected to be a list of App42 achievements; Trainer is earned only when not
		/// already in the list, and scoring continues either way.
		/// </summary>
		private void GetUserAchievementsSuccess(string result, object data)
		{
			bool earnTrainerAchievement = false;
			IList<com.shephertz.app42.paas.sdk.csharp.achievement.Achievement> achievements = (IList<com.shephertz.app42.paas.sdk.csharp.achievement.Achievement>)data;
			for(int i = 0; i < achievements.Count; i++)
			{
				if(achievements[i].GetName() == "Trainer"){
					earnTrainerAchievement = true;
					break;
				}
			}
			if(!earnTrainerAchievement){
				networking.EarnAchievement("Trainer", "ZalsaRioTutorial");
			}
			OnMinigameFinalScore();
		}
		/// <summary>
		/// A failed lookup is only logged, so the training result is still applied.
		/// </summary>
		private void GetUserAchievementsFailed(string result, object data)
		{
			switch(result)
			{
			default:
				Debug.Log(result);
				break;
			}

			OnMinigameFinalScore();

		}
		
		public void EvolveCritterAdult()
		{
			StartCoroutine(EvolveCritterAdultTrigger());
		}

		/// <summary>
		/// Waits a frame and then only removes EvolveCritterAdult from HideEvent.
		/// </summary>
		private IEnumerator EvolveCritterAdultTrigger() 
		{
			yield return null;
			assistant.HideEvent -= EvolveCritterAdult;
		}
		/// <summary>
		/// The one-frame wait lets the current hide handling finish before the effect is created.
		/// </summary>
		private IEnumerator EvolveCritterElderlyTrigger() 
		{
			yield return null;
			OnEvolveCritterElderlyTrigger();
		}

		private void OnEvolveCritterElderlyTrigger()
		{
			assistant.HideEvent -= OnEvolveCritterElderlyTrigger;
			hideAssistantSignal.Dispatch();

			// Setting transform.parent keeps the world transform in Unity, so the local scale is
			// reset to one after parenting under the view's effect parent.
			GameObject go = (GameObject) UnityEngine.Object.Instantiate(view.evolveEffect);
			go.transform.parent = view.evolveEffectParent;
			go.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// The help panel is shown on pause except under TELNOTIX; the minigame is paused in every
		/// case.
		/// </summary>
		private void OnPause()
		{
			if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX){
				view.ShowTutorial();
			}
			pauseMinigameSignal.Dispatch(true);
		}

		private void OnResume()
		{
			view.HideTutorial();
			pauseMinigameSignal.Dispatch(false);
		}

		/// <summary>
		/// Yes leaves the session with a stress and hunger cost, going to camp after the main
		/// tutorial or to ui_hub before it; No hides the assistant and resumes the game.
		/// </summary>
		private void OnCloseYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= OnCloseYesNo;
			if(accept)
			{
				minigame.critterToTrain.IncreaseStress(9);
				minigame.critterToTrain.IncreaseHunger(5);
				pauseMinigameSignal.Dispatch(false);
				if(gameSettings.isTutorialFinished == true){
					enterSceneTransition.Dispatch("camp", false);
				}else{
					enterSceneTransition.Dispatch("ui_hub", false);
				}
			}else{
				hideAssistantSignal.Dispatch();
				pauseMinigameSignal.Dispatch(false);
			}
		}

		/// <summary>
		/// Maps the result to a metric event code (GREAT 3, GOOD 2, OK 1); any other result
		/// registers nothing.
		/// </summary>
		private void CallMetrics(string statsToIncrease, MINIGAME_RESULT result)
		{

            Dictionary<string, object> collector = new Dictionary<string, object>();
            switch (result)
            {
                case MINIGAME_RESULT.GREAT:
                    collector["Trained_where"] = statsToIncrease;
                    collector["result_code"] = 3;
                    // Register metric
                    metricsManager.RegisterActionByUser(GAME_EVENTS.TRAINING_GREAT, statsToIncrease);
                    break;
                case MINIGAME_RESULT.GOOD:
                    collector["Trained_where"] = statsToIncrease;
                    collector["result_code"] = 2;
                    // Register metric
                    metricsManager.RegisterActionByUser(GAME_EVENTS.TRAINING_GOOD, statsToIncrease);
                    break;
                case MINIGAME_RESULT.OK:
                    collector["Trained_where"] = statsToIncrease;
                    collector["result_code"] = 1;
                    // Register metric
                    metricsManager.RegisterActionByUser(GAME_EVENTS.TRAINING_OK, statsToIncrease);
                    break;
            }
        }

		private void SkipMiniGame()
		{
			skipMiniGame.Dispatch();
		}
		
		/// <summary>
		/// Handler for tutorialHelpSignal: true shows the help panel, false starts the minigame
		/// through OnMinigameTutorial and hides the panel.
		/// </summary>
		public void OnTutorial(bool isTutorial)
		{
			if(isTutorial)
			{
				view.ShowTutorial();
			}else {
				OnMinigameTutorial();
				view.HideTutorial();
			}
		}
		
		/// <summary>
		/// Decides whether to start the game or play the first-time tutorial. The per-stat
		/// PlayerPrefs key, for example str_isTutorialFinished, leads to the tutorial when it is
		/// missing or equals the string false, and any other stored value starts the game.
		/// </summary>
		private void OnFinishedWaitingForMinigameLoading() 
		{
			view.HideTutorial();
			// Reset so the next WaitBeforeDispatchingStartMinigameSignal run waits for a new ready
			// signal.
			minigameLoadingFinished = false;
			if(gameSettings.isTutorialFinished==true) 
			{
				string pref =  minigame.statToTrain + "_isTutorialFinished";
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					if(PlayerPrefs.HasKey(pref))
					{
						if(PlayerPrefs.GetString(pref).Equals("false"))
						{
							PlayFirstTimeTutorial();
						}else{
							startMinigameSignal.Dispatch();
						}
					}else{
						PlayFirstTimeTutorial();
					}
				}else{
					startMinigameSignal.Dispatch();	
				}
			}else{
				//OLD TUTORIAL STYLE
				if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_DEFAULT)
				{
					startMinigameSignal.Dispatch();	
				}
				else if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1)
				{
					Debug.Log("MINIGAME MANAGER LOADED " + minigame.statToTrain);
					string pref =  minigame.statToTrain + "_isTutorialFinished";
					if(PlayerPrefs.HasKey(pref))
					{
						if(PlayerPrefs.GetString(pref).Equals("false"))
						{
							PlayFirstTimeTutorial();
						}else{
							startMinigameSignal.Dispatch();
						}
					}else{
						PlayFirstTimeTutorial();
					}
				}
			}
		}
		
		/// <summary>
		/// First of three steps: this dialogue, then SecondDialog, then ShowTutorialVideo. Each is
		/// triggered by the assistant hiding. Any stat key other than vit, str or agi gets the
		/// Library text.
		/// </summary>
		private void PlayFirstTimeTutorial()
		{
			assistant.HideEvent += SecondDialog;
			string firstDialogue;
			string creature = "Critters";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
				creature = "Animonsters";
			}else if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
				creature = "Creatures";
			}

			if(minigame.statToTrain.Equals("vit"))
			{
				firstDialogue = "Welcome to the Tracks. Here, we train " + creature + " to raise their Physical Defense! Let's begin.";
			}else if(minigame.statToTrain.Equals("str"))
			{
				firstDialogue = "Welcome to the Gym. Here you increase your " + creature + " attack and have them pack a meaner punch! Let's begin";
			}else if(minigame.statToTrain.Equals("agi"))
			{
				firstDialogue = "Welcome to the Pit. Here you raise your " + creature + " speed! The quicker they are, the harder to hit. Let's begin.";
			}else
			{
				firstDialogue = "Welcome to the Library. Here you raise your " + creature + " Magical Defense to fend off magical attacks! Let's begin";
			}
			showAssistantSignal.Dispatch (firstDialogue, DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
			
		}
		
		/// <summary>
		/// Gives the control hint for the stat being trained; like the first step, any other key
		/// gets the word-forming hint.
		/// </summary>
		private void SecondDialog()
		{
			assistant.HideEvent -= SecondDialog;
			assistant.HideEvent += ShowTutorialVideo;
			string secondDialogue;
			
			if(minigame.statToTrain.Equals("vit"))
			{
				secondDialogue = "Tap anywhere to avoid obstacles!";
			}else if(minigame.statToTrain.Equals("str"))
			{
				secondDialogue = "Repeatedly tap the screen to increase your punch power. The bag must reach the target distance.";
			}else if(minigame.statToTrain.Equals("agi"))
			{
				secondDialogue = "Tap left or right to dodge the falling rocks!";
			}else
			{
				secondDialogue = "Tap the required letters in order to form the word.";
			}
			showAssistantSignal.Dispatch (secondDialogue, DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
		}
		/// <summary>
		/// Hides the assistant and asks the scene's MinigameManagerView to show the tutorial videos
		/// for the current stat.
		/// </summary>
		private void ShowTutorialVideo()
		{
			assistant.HideEvent -= ShowTutorialVideo;
			hideAssistantSignal.Dispatch();
			UnityEngine.Object.FindObjectOfType<MinigameManagerView>().ShowTutorialVideos(minigame.statToTrain);

		}
	}
}
