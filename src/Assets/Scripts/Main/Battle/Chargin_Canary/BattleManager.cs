/*
 * Runs one battle between a left and a right critter. Init resets state and builds both critters
 * from the battle config, PlaceCrittersOnStage instantiates their displays, cameras, sounds and
 * skill views, and StartBattle decides whether a tutorial intro is dispatched. Each frame
 * UpdateBattle detects KO and finish, picks next skills and then advances a shared charge timer so
 * one critter activates at a time; under two corporate settings a skill-view mode is used instead,
 * driven by per-skill views and an enemy coroutine. Animation events on the displays call back
 * into ApplyDamage, ApplySkillEffect, ApplyGFX, PlaySFX and EndSkillAnimation, and
 * FastForwardBattle resolves turns without animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using strange.extensions.command.impl;
using CodeStage.AntiCheat.ObscuredTypes;
using UtilitiesExtensions;
using Extensions;
namespace zalsario 
{
	public class BattleManager : IBattleManager
	{
		/// <summary>
		/// These names are given to the instantiated critter displays and are how the
		/// animation-event callbacks and RemoveCrittersOnStage tell which side raised an event, so
		/// they must stay distinct and must not be reused for other children of the placeholders.
		/// </summary>
		private const string LEFT_CRITTER_GO_NEW_NAME = "left_battle_critter_go";
		private const string RIGHT_CRITTER_GO_NEW_NAME = "right_battle_critter_go";
		/// <summary>
		/// Child of each side's start-position transform that holds the damage, resist and missed
		/// popup labels; ClearGFXRemnants never destroys it and ApplyPopupGFX looks it up by this
		/// exact name.
		/// </summary>
		private const string POPUP_PARENT_GO_NAME = "PopupEffects";

		public event ActivateMinigame ActivateMinigameEvent;
		public event UpdateUI UpdateUIEvent;
		public event NonCritterBattleGFXEvent ExternalGFXEvent;
		/// <summary>
		/// In skill-view mode each skill view's StartSkillLoop is chained onto this delegate on the
		/// first turn, invoked once, then cleared so the loops are not started again.
		/// </summary>
		private delegate void BattleDelegate();
		private BattleDelegate battleDelegate;
		public float deltaTime;
		/// <summary>
		/// Seconds waited after a standalone battle's winner returns to standby; it only grows, and
		/// it is cleared by Reset.
		/// </summary>
		private float endBattleAnimationTimer;
		/// <summary>
		/// Counted up by CheckTurnsLimit on every resolved fast-forward turn; Reset sets it back to
		/// zero.
		/// </summary>
		private int turnsCount = 0;
		/// <summary>
		/// Last scale chosen through SetTimeScale; Reset and ResumeBattle write it back to
		/// Time.timeScale, so it outlives a single battle.
		/// </summary>
		private float currentTimeScale = 1f;
		/// <summary>
		/// Set once death particles have been spawned; UpdateBattle, FastUpdateBattle, DeathAnim
		/// and FastForwardBattle all check it, so particles appear once and fast-forward stops
		/// after a death.
		/// </summary>
		private bool runDeathParticleOnes = false;
		private bool hasStatusEffect = false;
		/// <summary>
		/// Per-effect miss flags copied from the caster in ApplySkillEffectOnCritter and read index
		/// by index alongside the resisted flags.
		/// </summary>
		private bool[] isMissed;
		/// <summary>
		/// Clip name to clip length for each side's animator, filled by GetAnimationTimes and
		/// handed to the skill views. Reset does not clear these, so keys from earlier battles
		/// remain and the first length seen for a name is kept.
		/// </summary>
		private Dictionary<string,float> leftCritterAnimations = new Dictionary<string, float>();
		private Dictionary<string,float> rightCritterAnimations = new Dictionary<string, float>();
		/// <summary>
		/// Only the length of this array is used, as the range for the random small-or-big choice
		/// in ApplyHitGFX.
		/// </summary>
		private readonly string[] hitGFXTypes = new string[] { "small", "big" };

		
		// battle state
		public IBattleConfig battleConfig { get; set; }
		public IBattleAssetManager assetManager { get; set; }
		public IBattleCritter battleCritterLeft { get; set; }
		public IBattleCritter battleCritterRight { get; set; }
		public IBattleCritter winningCritter { get; set; }
		public GameObject stage { get; set; }
		public UISprite[] leftCritterSkills { get; set; }
		public UISprite[] rightCritterSkills  { get; set; }
		public GameObject leftCritterFury  { get; set; }
		public GameObject rightCritterFury  { get; set; }
		public BattleCritterView stageView { get; set; }
		public Animator stageAnim { get; set; }
		/// <summary>
		/// Hashes of the stage animator's idle and left/right evade states; index 0 (idle) is the
		/// gate that must match before charge timers advance or a standalone move is read.
		/// </summary>
		private int[] stageAnimHashStates { get; set; }
		public IPlayer player { get; set; }
		public bool isBattleFinishing { get; set; }
		public bool isBattleFinished { get; set; }
		public bool isKoAnimFinished { get; set; }
		public bool isPaused { get; set; }
		public bool isFastForwarding { get; set; }
		public bool isMinigameRunning { get; set; }
		private bool isFirstTurn { get; set; }
		private bool isAutoOn { get; set; }
		public float battleTime { get; set; }
		public float minSkillChargeDeltaTime { get; set; }
		/// <summary>
		/// Filled on the first turn of skill-view mode from the right side's skill views, by slot:
		/// 1 is read as the secondary skill and 2 as the support skill by the enemy coroutine.
		/// </summary>
		public BattleSkillControllerView[] enemySkills { get; set; }


		[Inject]
		public ISoundManager sfxManager { get; set; }
		
		[Inject]
		public StartJudgementSkillSelectionSignal startJudgementSkillSelectionSignal { get; set; }
		
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		[Inject]
		public StopSkillCooldownSignal stopSkillCooldownSignal { get; set; }
		
		[Inject]
		public MakeCritterAttackSignal makeCritterAttackSignal { get; set; }

		[Inject]
		public StopSpecificCritterSkillsSignal stopCritterSkillCooldown { get; set; }

		[Inject]
		public StartIntroSignal startIntro { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public ITutorial tutorial {get; set; }
		
		/// <summary>
		/// Ordered skills the player has queued; order on screen is each entry's zero-based
		/// position, renumbered whenever an entry leaves.
		/// </summary>
		public Queue<BattleSkillControllerView> playerSkillQueue { get; set; }
		public bool isInQueuingTutorial { get; set; }

		#region battle init
		/// <summary>
		/// Static, so it keeps accumulating Time.deltaTime across battles; Reset does not clear it.
		/// </summary>
		public static float timeBattleTook = 0;

		/// <summary>
		/// Clears every per-battle flag, counter and reference before a new battle. It calls
		/// sfxManager and hides the queue numbers of left skill views 1 and 2, so the injected
		/// services and leftCritterSkills must already be assigned when Init runs.
		/// </summary>
		public void Reset()
		{
			battleConfig = null;
			assetManager = null;
			
			battleCritterLeft = null;
			battleCritterRight = null;
			winningCritter = null;
			
			isBattleFinishing = false;
			isBattleFinished = false;
			isKoAnimFinished = false;
			isPaused = false;
			isFastForwarding = false;
			isMinigameRunning = false;
			
			// Restores the speed chosen earlier instead of forcing 1, so a player who set 4x keeps
			// it into the next battle.
			Time.timeScale = currentTimeScale;

			turnsCount = 0;
			
			battleTime = 0;
			minSkillChargeDeltaTime = 0;
			endBattleAnimationTimer = 0.0f;
			
			isFirstTurn = true;
			sfxManager.Reset();
			playerSkillQueue = new Queue<BattleSkillControllerView>();

			leftCritterSkills[1].GetComponent<BattleSkillControllerView>().HideSkillQueueOrder();
			leftCritterSkills[2].GetComponent<BattleSkillControllerView>().HideSkillQueueOrder();
		}
		
		/// <summary>
		/// Entry point for a battle: state is reset first so that nothing left from the last battle
		/// leaks into InitCritters, then the config and asset manager are stored before the
		/// critters read from them.
		/// </summary>
		public void Init(IBattleConfig battleConfig, IBattleAssetManager assetManager)
		{
			Reset();
			
			this.battleConfig = battleConfig;
			this.assetManager = assetManager;

			sfxManager.InitSoundManager();

			InitCritters();
		}

		private void InitCritters()
		{
			battleCritterLeft = new BattleCritter();
			// Each side starts from the HP left after its previous fight, taken from
			// remainingHPAfterBattle[side][current fighter index of that side]; index 0 is the
			// left side and index 1 the right.
			battleCritterLeft.Init(tutorial, gameSettings, this.battleConfig.critters[0], this, this.battleConfig.remainingHPAfterBattle[0][this.battleConfig.currentFighterIndices[0]]);
			
			battleCritterRight = new BattleCritter();
			battleCritterRight.Init(tutorial, gameSettings, this.battleConfig.critters[1], this, this.battleConfig.remainingHPAfterBattle[1][this.battleConfig.currentFighterIndices[1]]);
			
			if (this.battleConfig.battleType == BATTLE_TYPE.STANDALONE)
			{
				// Standalone battles ignore that carried-over HP and set both max and current HP
				// from the scripted table for the current battle index.
				battleCritterLeft.maxHP = battleCritterLeft.currentHP = StandaloneBattleManager.crittersHP[0][StandaloneBattleManager.currentBattleIndex];
				battleCritterRight.maxHP = battleCritterRight.currentHP = StandaloneBattleManager.crittersHP[1][StandaloneBattleManager.currentBattleIndex];
			}
			
			// Exactly one side is flagged as the player's; the flag drives tie-breaks in
			// RegisterAttack, minigame triggers and skill selection.
			if (this.battleConfig.isPlayerOnLeftSide)
			{
				battleCritterLeft.isPlayerCritter = true;
			}
			
			if (!this.battleConfig.isPlayerOnLeftSide)
			{
				battleCritterRight.isPlayerCritter = true;
			}
			
			//Initialize battle UI
			UpdateUIEvent.Raise();
		}

		/// <summary>
		/// Builds the visual side of the battle. The renamed displays and their layers are what the
		/// callbacks later use to tell left from right, and each display sits under a placeholder
		/// whose parent (the start-position transform) receives particles, popups and arena
		/// effects.
		/// </summary>
		public void PlaceCrittersOnStage(GameObject stage)
		{
			this.stage = stage;

			stageView = stage.GetComponentInChildren<BattleCritterView>();
			
			ICritterTypeLookup leftLookup = CritterLookup.CritterReference(battleCritterLeft.critter.type);
			battleCritterLeft.critterDisplay = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[leftLookup.urlGameObject]);
			battleCritterLeft.critterDisplay.name = LEFT_CRITTER_GO_NEW_NAME;
			// Sets the layer on every child too, so any child that raises an animation event still
			// passes IsLeftCritter.
			Utilities.SetGOLayerRecursively(battleCritterLeft.critterDisplay.transform, LayerMask.NameToLayer("battlecritterleft"));

			stageView.critterLeftCamera.gameObject.SetActive(true);
			stageView.critterLeftHIGCamera.gameObject.SetActive(false);
			battleCritterLeft.camera = stageView.critterLeftCamera;
			
			battleCritterLeft.InitAnimation();
			
			ICritterTypeLookup rightLookup = CritterLookup.CritterReference(battleCritterRight.critter.type);
			battleCritterRight.critterDisplay = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[rightLookup.urlGameObject]);
			battleCritterRight.critterDisplay.name = RIGHT_CRITTER_GO_NEW_NAME;
			Utilities.SetGOLayerRecursively(battleCritterRight.critterDisplay.transform, LayerMask.NameToLayer("battlecritterright"));
			
			stageView.critterRightCamera.gameObject.SetActive(true);
			stageView.critterRightHIGCamera.gameObject.SetActive(false);
			battleCritterRight.camera = stageView.critterRightCamera;
			
			battleCritterRight.InitAnimation();

			stageAnim = stageView.gameObject.GetComponent<Animator>();
			// The stage animator is read from the stage view, and the three state hashes are
			// computed once here rather than per frame.
			stageAnimHashStates = new int[3];
			stageAnimHashStates[0] = Animator.StringToHash("Base Layer.idleEvade");
			stageAnimHashStates[1] = Animator.StringToHash("Base Layer.leftEvade");
			stageAnimHashStates[2] = Animator.StringToHash("Base Layer.rightEvade");

			// Both Find calls must succeed; every later use of
			// critterDisplay.transform.parent.parent depends on this two-level placement.
			battleCritterLeft.critterDisplay.transform.parent = this.stage.transform.Find("LeftCritterStartPosition").Find("LeftCritterPlaceholder");
			battleCritterRight.critterDisplay.transform.parent = this.stage.transform.Find("RightCritterStartPosition").Find("RightCritterPlaceholder");

			battleCritterLeft.critterDisplay.transform.localPosition = Vector3.zero;
			battleCritterRight.critterDisplay.transform.localPosition = Vector3.zero;
			battleCritterLeft.critterDisplay.transform.localScale = Vector3.one;
			battleCritterRight.critterDisplay.transform.localScale = Vector3.one;
			
			sfxManager.audioTicker = stageView.audioTickerObj;
			sfxManager.CreateSoundChannels(stageView.sfxChannels);
			sfxManager.LoadSounds(assetManager, leftLookup.sfx);
			sfxManager.LoadSounds(assetManager, rightLookup.sfx);

			// Clears effects left under either start position or inside GFX_ children of the new
			// displays, keeping death and KO objects.
			ClearGFXRemnants();

			runDeathParticleOnes = false;

			// Skill-view mode: animation lengths are gathered first because each skill view is
			// initialized with them. Both sides are indexed by the left critter's skill count, so
			// the right arrays must hold at least that many entries.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				GetAnimationTimes();
				for (int i = 0; i < battleCritterLeft.skills.Length; i++) {
					leftCritterSkills[i].gameObject.SetActive(true);
					leftCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().Init(battleCritterLeft.skills[i], battleCritterLeft, this, battleCritterRight, leftCritterAnimations);

					rightCritterSkills[i].gameObject.SetActive(true);
					rightCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().Init(battleCritterRight.skills[i], battleCritterRight, this, battleCritterLeft, rightCritterAnimations);
				}
				
				rightCritterFury.SetActive(false);
				leftCritterFury.SetActive(false);
			}
			else
			{
				for (int i=0; i < battleCritterLeft.skills.Length; i++) 
				{
					leftCritterSkills[i].gameObject.SetActive(false);
					rightCritterSkills[i].gameObject.SetActive(false);
				}
				
				rightCritterFury.SetActive(false);
				leftCritterFury.SetActive(false);
			}
		}

		/// <summary>
		/// Reads every clip from each side's runtime animator controller; InitAnimation must have
		/// assigned anim beforehand.
		/// </summary>
		private void GetAnimationTimes()
		{
			var leftanim = battleCritterLeft.anim.runtimeAnimatorController.animationClips;
			var rightanim = battleCritterRight.anim.runtimeAnimatorController.animationClips;

			foreach (var clip in leftanim)
			{
				if(!leftCritterAnimations.ContainsKey(clip.name)) leftCritterAnimations.Add(clip.name,clip.length);
			}
			
			foreach (var clip in rightanim)
			{
				if(!rightCritterAnimations.ContainsKey(clip.name)) rightCritterAnimations.Add(clip.name,clip.length);
			}
		}
		/// <summary>
		/// Destroys only the displays this manager created, matched by the renamed GameObject name,
		/// leaving any other children of the placeholders in place.
		/// </summary>
		public void RemoveCrittersOnStage()
		{
			Transform parentLeftCritterPlaceholder = stage.transform.Find("LeftCritterStartPosition").Find("LeftCritterPlaceholder");
			foreach (Transform child in parentLeftCritterPlaceholder)
			{
				if (child.gameObject.name == LEFT_CRITTER_GO_NEW_NAME)
				{
					GameObject.Destroy(child.gameObject);
				}
			}
			
			Transform parentRightCritterPlaceholder = stage.transform.Find("RightCritterStartPosition").Find("RightCritterPlaceholder");
			foreach (Transform child in parentRightCritterPlaceholder)
			{
				if (child.gameObject.name == RIGHT_CRITTER_GO_NEW_NAME)
				{
					GameObject.Destroy(child.gameObject);
				}
			}
		}

		/// <summary>
		/// Chooses which intro, if any, starts the battle. With the main tutorial unfinished,
		/// queuing is disabled and the intro is dispatched only for MAIN_STYLE_1; with it finished,
		/// queuing is enabled and, for MAIN_STYLE_1, the queuing tutorial runs when the stored flag
		/// is missing or false.
		/// </summary>
		public void StartBattle()
		{
			if (gameSettings.isTutorialFinished != true)
			{
				if (Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1)
				{
					MainBootstrap.mainBootStrap.isQueueingEnabled = false;
					startIntro.Dispatch();
				}
			}
			else
			{
				MainBootstrap.mainBootStrap.isQueueingEnabled = true;
				if (Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1)
				{
					// A missing key counts as unfinished, so a fresh install also sees the queuing
					// tutorial; only a stored true skips it.
					if ( ObscuredPrefs.HasKey("isQueuingTutorialFinished") )
					{
						if ( ObscuredPrefs.GetBool("isQueuingTutorialFinished") != true )
						{
							tutorial.tutorialStatus = TUTORIAL_STATUS.QUEUING_TUTORIAL_START;
							startIntro.Dispatch();
						}
					}
					else
					{
						tutorial.tutorialStatus = TUTORIAL_STATUS.QUEUING_TUTORIAL_START;
						startIntro.Dispatch();
					}
				}
			}
		}
		#endregion // battle init

		#region battle update loop

		/// <summary>
		/// Decides whether an attack request from the skill views goes through. If only one side is
		/// attacking it is always dispatched. If both are, the higher reduced agility wins and
		/// equal agility favours the player, e.g. 12 vs 10 dispatches, while an enemy at 10 vs 10
		/// is dropped.
		/// </summary>
		public void RegisterAttack(IBattleCritter battleCritter, IBattleCritter battleEnemy, SKILL_ATTACK_TYPE skillType)
		{
			if (battleCritter.isAttacking && battleEnemy.isAttacking)
			{
				int battleCritterAgi = battleCritter.critter.GetReducedAgi();
				int battleEnemyAgi = battleEnemy.critter.GetReducedAgi();

				if (battleCritterAgi > battleEnemyAgi)
				{
					makeCritterAttackSignal.Dispatch(battleCritter, skillType);
				}
				else if (battleCritterAgi == battleEnemyAgi && battleCritter.isPlayerCritter)
				{
					makeCritterAttackSignal.Dispatch(battleCritter, skillType);
				}
			}
			else
			{
				makeCritterAttackSignal.Dispatch(battleCritter, skillType);
			}
		}
		
		/// <summary>
		/// Per-frame driver. The order matters: state info first, then callback replay and colors,
		/// then KO and finish checks, then skill choice and first-turn setup, and last the
		/// charge-timer turn resolution, which returns early when a minigame takes over.
		/// </summary>
		public void UpdateBattle()//main update loop
		{
			battleCritterLeft.UpdateStateInfo();
			battleCritterRight.UpdateStateInfo();

			timeBattleTook += Time.deltaTime;
			// In skill-view mode a sleeping or stunned critter has its skill cooldowns stopped
			// every frame the effect lasts.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				// Update Crit/Evade counters when in Minigames
				for (int i = 0; i < battleCritterLeft.skills.Length; i++) {
					leftCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().UpdateFuryCounter();
				}				
				
				if (battleCritterLeft.HasStatusEffect(SKILL_EFFECT.SLEEP) || battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN))
				{
					stopCritterSkillCooldown.Dispatch(battleCritterLeft);
				}

				if (battleCritterRight.HasStatusEffect(SKILL_EFFECT.SLEEP) || battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN))
				{
					stopCritterSkillCooldown.Dispatch(battleCritterRight);
				}
			}

			// Read before FrameSkipCheck so the stage-idle gate further down uses this frame's
			// state.
			AnimatorStateInfo stageAnimStateInfo = stageAnim.GetCurrentAnimatorStateInfo(0);
			FrameSkipCheck();
			UpdateCritterColors();
				
			// Left is tested first, so if both reach zero on the same frame the right critter is
			// declared the winner. IsKOed keeps DoKO and the winner assignment from repeating on
			// later frames.
			if (battleCritterLeft.currentHP <= 0)
			{
				if (!battleCritterLeft.IsKOed())
				{
					winningCritter = battleCritterRight;
					battleCritterRight.isWinner = true;
					battleCritterLeft.isWinner = false;
					
					battleCritterLeft.DoKO();
					
					if (!isFastForwarding)
					{
						// Particles are skipped while fast-forwarding, and the flag keeps them
						// from spawning twice.
						if (!runDeathParticleOnes)
						{
							GameObject kddBattleCritterDieParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
							kddBattleCritterDieParticle.transform.parent = battleCritterLeft.critterDisplay.transform.parent.parent;
							kddBattleCritterDieParticle.transform.localPosition = Vector3.zero;
							kddBattleCritterDieParticle.transform.localScale = Vector3.one;
							runDeathParticleOnes = true;
						}
					}
					
					isBattleFinishing = true;
				}
			}
			else if (battleCritterRight.currentHP <= 0)
			{
				if (!battleCritterRight.IsKOed())
				{
					winningCritter = battleCritterLeft;
					battleCritterLeft.isWinner = true;
					battleCritterRight.isWinner = false;
					
					battleCritterRight.DoKO();
					
					if (!isFastForwarding)
					{
						if (!runDeathParticleOnes)
						{
							GameObject kddBattleCritterDieParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
							kddBattleCritterDieParticle.transform.parent = battleCritterRight.critterDisplay.transform.parent.parent;
							kddBattleCritterDieParticle.transform.localPosition = Vector3.zero;
							kddBattleCritterDieParticle.transform.localScale = Vector3.one;
							runDeathParticleOnes = true;
						}
					}
					
					isBattleFinishing = true;
				}
			}
			
			
			// Once finishing, the winner is sent to idle; when it reaches standby a normal battle
			// ends at once, while a standalone one waits about three seconds first.
			if (isBattleFinishing)
			{
				if (battleCritterLeft.currentHP <= 0)
				{
					battleCritterRight.DoIdle();
					
					if (battleCritterRight.IsInStandbyAnimation())
					{
						if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
						{
							WaitForEndBattleAnimation();
						}
						else
						{
							isBattleFinished = true;
						}
					}
				}
				else if (battleCritterRight.currentHP <= 0)
				{
					battleCritterLeft.DoIdle();
					
					if (battleCritterLeft.IsInStandbyAnimation())
					{
						if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
						{
							WaitForEndBattleAnimation();
						}
						else
						{
							isBattleFinished = true;
						}
					}
				}
			}

			// A critter flags a refresh when its status effects change; both sides are refreshed
			// against the union of effects from both.
			if (battleCritterLeft.needsSkillRefresh || battleCritterRight.needsSkillRefresh)
			{
				RefreshAllAvailableSkills();
			}
			
			// Standalone battles follow the scripted move list; others let each critter pick its
			// next skill against the opponent.
			if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
			{
				StandaloneReadNextMove();//for standalone
			}
			else
			{
				battleCritterLeft.SetNextSkill(battleCritterRight);
				battleCritterRight.SetNextSkill(battleCritterLeft);
			}
			
			// The first frame does the one-time setup. Skill-view mode starts every skill loop and
			// the enemy coroutine; charge-timer mode gives one random side a zero timer so that
			// side acts first.
			if (isFirstTurn)
			{
				isFirstTurn = false;
				
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
				{
					enemySkills = new BattleSkillControllerView[3];
					for (int i = 0; i < battleCritterLeft.skills.Length; i++)
					{
						leftCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().StopSkillCooldown();
						// Each skill view's cooldown is stopped before its loop is added to the
						// chain, so all loops start fresh when the delegate runs.
						battleDelegate += leftCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().StartSkillLoop;
						
						rightCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().StopSkillCooldown();
						battleDelegate += rightCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>().StartSkillLoop;
						
						enemySkills[i] = rightCritterSkills[i].gameObject.GetComponent<BattleSkillControllerView>();
					}
					
					battleDelegate();
					
					// The coroutine receives the player critter first and the computer critter
					// second, whichever side each is on.
					if (battleCritterLeft.isPlayerCritter)
					{
						routineRunner.StartCoroutine(EnemyCritterSkillRandmoizer(battleCritterLeft, battleCritterRight));
					}
					else
					{
						routineRunner.StartCoroutine(EnemyCritterSkillRandmoizer(battleCritterRight, battleCritterLeft));
					}
					
					if (battleDelegate != null) battleDelegate = null;
				}
				else if (UnityEngine.Random.Range(0, 2) == 0)
				{
					// With timers 0 and 100 the minimum is 0, so the zero side reaches zero
					// immediately and activates first.
					battleCritterLeft.skillChargeTimer = 0;
					battleCritterRight.skillChargeTimer = 100;
				}
				else
				{
					battleCritterLeft.skillChargeTimer = 100;
					battleCritterRight.skillChargeTimer = 0;
				}
			}
			
			float minDeltaTime = 0;

			// Charge-timer turn resolution, used only outside skill-view mode; timers advance only
			// while both critters stand charging and the stage is idle.
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO ) //not in telnotix because do not use skill timer
			{
				if ((battleCritterLeft.IsInStandbyAnimation() &&
				     battleCritterLeft.battleState == CRITTER_BATTLE_STATE.CHARGING_SKILL &&
				     battleCritterRight.IsInStandbyAnimation() &&
				     battleCritterRight.battleState == CRITTER_BATTLE_STATE.CHARGING_SKILL &&
				     stageAnimStateInfo.nameHash == stageAnimHashStates[0])) {
					// Subtracting the smaller timer from both drives that one to zero, e.g. left
					// 30 and right 70 become 0 and 40, so left activates.
					minDeltaTime = GetMinSkillChargeDeltaTime();
					UpdateTimers(minDeltaTime);
					// A stunned or sleeping critter that reaches zero hands the turn over: the
					// other side's remaining time (40 in the example) is consumed and that side
					// activates instead.
					if (battleCritterLeft.skillChargeTimer <= 0) {
						if (!battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN) &&
						    !battleCritterLeft.HasStatusEffect(SKILL_EFFECT.SLEEP)) {
							battleCritterLeft.battleState = CRITTER_BATTLE_STATE.ACTIVATING_SKILL;
						} else {
							minDeltaTime = battleCritterRight.skillChargeTimer;
							UpdateTimers(minDeltaTime);
							battleCritterRight.battleState = CRITTER_BATTLE_STATE.ACTIVATING_SKILL;
						}
					}
					
					if (battleCritterRight.skillChargeTimer <= 0) {
						if (!battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN) &&
						    !battleCritterRight.HasStatusEffect(SKILL_EFFECT.SLEEP)) {
							battleCritterRight.battleState = CRITTER_BATTLE_STATE.ACTIVATING_SKILL;
						} else {
							minDeltaTime = battleCritterLeft.skillChargeTimer;
							UpdateTimers(minDeltaTime);
							battleCritterLeft.battleState = CRITTER_BATTLE_STATE.ACTIVATING_SKILL;
						}
					}
					
					// Both activating means the timers tied; the per-critter flags are cleared and
					// one side, chosen at random, is put back to charging with a zero timer.
					if (battleCritterLeft.IsActivatingSkill() && battleCritterRight.IsActivatingSkill()) {
						PrepCrittersForNextSkill();
						
						//reset the skill charge such that either the left or right critter activates next
						if (UnityEngine.Random.Range(0, 2) >= 1) {
							battleCritterLeft.skillChargeTimer = 0;
							battleCritterLeft.battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
						} else {
							battleCritterRight.skillChargeTimer = 0;
							battleCritterRight.battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
						}
					} else {
						PrepCrittersForNextSkill();
					}
				}
				
				// Activation is made exclusive here: the other side is paused, or one side at
				// random when both activate, and EndSkillAnimation later unpauses it.
				if (battleCritterLeft.IsActivatingSkill() && battleCritterRight.IsActivatingSkill()) {
					Debug.Log("both critters attack at the same time, picking a random critter");
					
					if (UnityEngine.Random.Range(0, 2) >= 1) {
						battleCritterLeft.PauseSkillActivation();
					} else {
						battleCritterRight.PauseSkillActivation();
					}
				} else if (battleCritterLeft.IsActivatingSkill()) {
					battleCritterRight.PauseSkillActivation();
				} else if (battleCritterRight.IsActivatingSkill()) {
					battleCritterLeft.PauseSkillActivation();
				}

				// Records that left took the turn, so the right-side block below can detect a
				// second activation in the same frame.
				bool isLeftSkillActivated = false;
				if (battleCritterLeft.IsActivatingSkill())
				{
					// Status effects on both critters tick by the charge time consumed this frame,
					// so durations are measured in charge units, not seconds.
					battleCritterRight.UpdateStatusEffects(minDeltaTime);
					
					battleCritterLeft.UpdateStatusEffects(minDeltaTime);
					
					// A stunned or sleeping attacker does not act, except in standalone battles,
					// where the script decides.
					if (!(battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN) || battleCritterLeft.HasStatusEffect(SKILL_EFFECT.SLEEP))
					    || battleConfig.battleType == BATTLE_TYPE.STANDALONE)
					{
						if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_CRIT_EVADE)
						{
							// Only damaging skills in battles that use the minigame can open a
							// dial, and the return leaves activation pending until OnCrit or
							// OnEvade calls ActivateNextSkill.
							if (battleCritterLeft.nextSkill.damageBase > 0 && battleConfig.BattleUsesMinigame())
							{
								// Crit dial: the player attacks, a crit roll succeeds and the
								// enemy does not evade. Evade dial: the player defends and its
								// evasion check succeeds.
								if (battleCritterLeft.isPlayerCritter && battleCritterLeft.CheckCritChance(battleConfig) && !battleCritterRight.CheckEvasion(battleCritterLeft, battleConfig))
								{
									ActivateMinigameEvent(BATTLE_DIAL_TYPE.CRITICAL);
									isMinigameRunning = true;
									return;
								}
								
								if (battleCritterRight.isPlayerCritter && battleCritterRight.CheckEvasion(battleCritterLeft, battleConfig))
								{
									ActivateMinigameEvent(BATTLE_DIAL_TYPE.EVASION);
									isMinigameRunning = true;
									return;
								}
							}
							
							battleCritterLeft.ActivateNextSkill(); 
						}
						else if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_SKILL_SELECT)
						{
							// In quest battles without auto mode the player picks the skill;
							// activation waits for OnMinigameSkillSelect.
							if (battleCritterLeft.isPlayerCritter && battleConfig.battleType == BATTLE_TYPE.QUEST && !isAutoOn)
							{
								isMinigameRunning = true;
								startJudgementSkillSelectionSignal.Dispatch();
							}
							else 
							{
								Debug.Log("activatenextskill for leftcritter trigger 1");
								battleCritterLeft.ActivateNextSkill(); 
							}
						}
					}
					
					isLeftSkillActivated = true;
				}
				
				if (battleCritterRight.IsActivatingSkill())
				{
					if (isLeftSkillActivated)
					{
						// Guards the rule kept by the pause step above: only one side may activate
						// a skill per frame.
						throw new UnityException("battle error: only one skill may be activated at a time");
					}
					
					battleCritterLeft.UpdateStatusEffects(minDeltaTime);
					
					battleCritterRight.UpdateStatusEffects(minDeltaTime);
					
					if (!(battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN) || battleCritterRight.HasStatusEffect(SKILL_EFFECT.SLEEP))
					    || battleConfig.battleType == BATTLE_TYPE.STANDALONE)
					{
						if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_CRIT_EVADE)
						{
							if (battleCritterRight.nextSkill.damageBase > 0 && battleConfig.BattleUsesMinigame())
							{
								if (battleCritterRight.isPlayerCritter && battleCritterRight.CheckCritChance(battleConfig) && !battleCritterLeft.CheckEvasion(battleCritterRight, battleConfig))
								{
									ActivateMinigameEvent(BATTLE_DIAL_TYPE.CRITICAL);
									isMinigameRunning = true;
									return;
								}
								
								if (battleCritterLeft.isPlayerCritter && battleCritterLeft.CheckEvasion(battleCritterRight, battleConfig))
								{
									ActivateMinigameEvent(BATTLE_DIAL_TYPE.EVASION);
									isMinigameRunning = true;
									return;
								}
							}
							
							battleCritterRight.ActivateNextSkill();
						}
						else if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_SKILL_SELECT)
						{
							if (battleCritterRight.isPlayerCritter && battleConfig.battleType == BATTLE_TYPE.QUEST && !isAutoOn)
							{
								isMinigameRunning = true;
								startJudgementSkillSelectionSignal.Dispatch();
							}
							else 
							{
								Debug.Log("activatenextskill for rightcritter trigger 2");
								battleCritterRight.ActivateNextSkill(); 
							}
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Computer-side skill chooser for skill-view mode. Every 0.347 seconds of scaled time,
		/// while the battle runs and neither side is attacking, it may trigger the secondary skill
		/// (slot 1) or the support skill (slot 2).
		/// </summary>
		private IEnumerator EnemyCritterSkillRandmoizer(IBattleCritter playerCritter, IBattleCritter compCritter)
		{
			while (!isBattleFinished)
			{
				yield return new WaitForSeconds(0.347f);
				
				if (!playerCritter.isAttacking && !compCritter.isAttacking)
				{
					// Chance grows with the computer's fury: fury 3 gives 60, so a roll of 0..100
					// inclusive succeeds 61 times in 101; fury 0 still succeeds on a roll of
					// exactly 0, and fury 5 always succeeds.
					int chance = (int)(100 * (0.2f * compCritter.fury));
					int randomChoice = UnityEngine.Random.Range(0, 101);
					
					if (randomChoice <= chance)
					{
						if (!isFastForwarding)
						{
							// When both skills are ready a coin flip picks one; when only one is
							// ready it is used, and a support skill is skipped if its effect is
							// already present.
							if (enemySkills[1].isSkillActive && enemySkills[2].isSkillActive)
							{
								int choice = UnityEngine.Random.Range(0, 2);
								
								if (choice == 0)
								{
									RegisterAttack(compCritter, playerCritter, SKILL_ATTACK_TYPE.SECONDARY);
								}
								else
								{
									hasStatusEffect = CheckForStatusEffect(enemySkills[2].skill, compCritter, playerCritter);
									
									if (!hasStatusEffect)
										RegisterAttack(compCritter, playerCritter, SKILL_ATTACK_TYPE.SUPPORT);
									else
										Debug.LogWarning("Enemy already has status effect: " + enemySkills[2].skill.effects[0]);
								}
							}
							else if (enemySkills[1].isSkillActive && !enemySkills[2].isSkillActive)
							{
								RegisterAttack(compCritter, playerCritter, SKILL_ATTACK_TYPE.SECONDARY);
							}
							else if (!enemySkills[1].isSkillActive && enemySkills[2].isSkillActive)
							{
								hasStatusEffect = CheckForStatusEffect(enemySkills[2].skill, compCritter, playerCritter);
								
								if (!hasStatusEffect)
									RegisterAttack(compCritter, playerCritter, SKILL_ATTACK_TYPE.SUPPORT);
								else
									Debug.LogWarning("Enemy already has status effect: " + enemySkills[2].skill.effects[0]);
							}
							else if (!enemySkills[1].isSkillActive && !enemySkills[2].isSkillActive)
							{
								Debug.Log("NO SKILL IS ACTIVE!");
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds an effect instance only to read isNegative: negative effects are looked up on the
		/// attacked critter, positive ones on the attacker. A skill with no effects returns false.
		/// </summary>
		public bool CheckForStatusEffect(ICritterSkill skill, IBattleCritter attackingCritter, IBattleCritter attackedCritter)
		{
			CritterSkillLookup critterSkillLookup = new CritterSkillLookup();
			
			foreach (SKILL_EFFECT effect in skill.effects)
			{
				IStatusEffect effectStatus = critterSkillLookup.CreateInstanceOfSkillEffect(effect, 0);
				
				IBattleCritter battleCritter;
				
				if (effectStatus.isNegative)
				{
					battleCritter = attackedCritter;
				}
				else
				{
					battleCritter = attackingCritter;
				}
				
				if (battleCritter.HasStatusEffect(effect))
				{
					return true;
				}
				else return false;
			}
			
			return false;
		}
		
		/// <summary>
		/// Standalone script step. Each entry holds a side ("left" or "right") and a skill type
		/// ("basic", "secondary", "support"); any other type string throws.
		/// </summary>
		private void StandaloneReadNextMove()//standalone mode
		{
			AnimatorStateInfo stageAnimStateInfo = stageAnim.GetCurrentAnimatorStateInfo(0);
			string[] moveInstructions = StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex][StandaloneBattleManager.currentSkillIndex];
			SKILL_ATTACK_TYPE skillType;
			
			if (moveInstructions[1].Equals("basic"))
			{
				skillType = SKILL_ATTACK_TYPE.BASIC;
			}
			else if (moveInstructions[1].Equals("secondary"))
			{
				skillType = SKILL_ATTACK_TYPE.SECONDARY;
			}
			else if (moveInstructions[1].Equals("support"))
			{
				skillType = SKILL_ATTACK_TYPE.SUPPORT;
			}
			else
			{
				throw new UnityException("can't determine next skill type: " + moveInstructions[1]);
			}
			
			// Both critters are given the scripted skill type every frame, even before the named
			// side is ready.
			battleCritterLeft.SetNextSkill(battleCritterRight, skillType, battleConfig);
			battleCritterRight.SetNextSkill(battleCritterLeft, skillType, battleConfig);
			
			// The move fires only when both critters stand in standby, the named side is charging
			// and the stage is idle.
			if (moveInstructions[0].Equals("left") &&
			    battleCritterRight.IsInStandbyAnimation() &&
			    battleCritterLeft.IsInStandbyAnimation() &&
			    battleCritterLeft.battleState == CRITTER_BATTLE_STATE.CHARGING_SKILL &&
			    stageAnimStateInfo.nameHash == stageAnimHashStates[0])
			{
				battleCritterLeft.DoIdle();
				battleCritterLeft.SetNextSkill(battleCritterRight, skillType, battleConfig);
				
				battleCritterRight.DoIdle();
				battleCritterRight.SetNextSkill(battleCritterLeft, skillType, battleConfig);
				
				// A 1000 timer on the other side ensures the named side's timer is the minimum and
				// reaches zero first. The index then wraps with modulo, so a list of 4 goes 3 to 0
				// and repeats.
				battleCritterRight.skillChargeTimer = 1000;
				
				//cycle to next move
				StandaloneBattleManager.currentSkillIndex = (StandaloneBattleManager.currentSkillIndex + 1) % StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
			}
			else if (moveInstructions[0].Equals("right") &&
			         battleCritterLeft.IsInStandbyAnimation() &&
			         battleCritterRight.IsInStandbyAnimation() &&
			         battleCritterRight.battleState == CRITTER_BATTLE_STATE.CHARGING_SKILL &&
			         stageAnimStateInfo.nameHash == stageAnimHashStates[0])
			{
				battleCritterLeft.DoIdle();
				battleCritterLeft.SetNextSkill(battleCritterRight, skillType, battleConfig);
				
				battleCritterRight.DoIdle();
				battleCritterRight.SetNextSkill(battleCritterLeft, skillType, battleConfig);
				
				battleCritterLeft.skillChargeTimer = 1000;
				
				//cycle to next move
				StandaloneBattleManager.currentSkillIndex = (StandaloneBattleManager.currentSkillIndex + 1) % StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
			}
		}
		
		/// <summary>
		/// Uses unscaled-by-turn frame time, so the wait is about three seconds at 1x and shorter
		/// when time scale is raised.
		/// </summary>
		private void WaitForEndBattleAnimation()//standalone
		{
			endBattleAnimationTimer += Time.deltaTime;
			if (endBattleAnimationTimer >= 3.0f)
			{
				isBattleFinished = true;
			}
		}
		
		public void PrepCrittersForNextSkill()
		{
			PrepCritterForNextSkill(battleCritterLeft);
			PrepCritterForNextSkill(battleCritterRight);
		}
		
		/// <summary>
		/// Clears the per-attack crit, evade and ignore flags and asks for the default damage
		/// color, which UpdateCritterColors applies on the next frame.
		/// </summary>
		private void PrepCritterForNextSkill(IBattleCritter prepCritter)
		{
			prepCritter.isCrit = false;
			prepCritter.isEvaded = false;
			prepCritter.isHitWithCritical = false;
			prepCritter.isEvadedAttack = false;
			prepCritter.isIgnoringAttack = false;
			
			prepCritter.damageColor = BattleCritter.CritterColors ["default"];
			prepCritter.colorUpdateNeeded = true;
		}
		
		/// <summary>
		/// Replays animation-event callbacks that an animation skipped: once a critter is back in
		/// idle (or in standby, for standalone battles) while still waiting on damage, skill effect
		/// or skill end, those are applied here in that order. Nothing is replayed while a minigame
		/// runs.
		/// </summary>
		private void FrameSkipCheck()
		{
			if (isMinigameRunning == false && battleCritterLeft.IsInIdleAnimation())
			{
				if (battleCritterLeft.isWaitingForApplyDamageCallback)
				{
					ApplyDamage(battleCritterLeft.critterDisplay);
				}

				if (battleCritterLeft.isWaitingForApplySkillEffectCallback)
				{
					ApplySkillEffect(battleCritterLeft.critterDisplay);
				}
				
				if (battleCritterLeft.isWaitingForSkillEndCallback)
				{
					EndSkillAnimation(battleCritterLeft.critterDisplay);
					sfxManager.StopAllLoopingSounds(1f);
				}
			}
			else if (battleConfig.battleType == BATTLE_TYPE.STANDALONE && isMinigameRunning == false && battleCritterLeft.IsInStandbyAnimation())
			{
				// Standalone moves can end in standby rather than idle, so standby also counts as
				// the point to replay pending callbacks there.
				if (battleCritterLeft.isWaitingForApplyDamageCallback)
				{
					ApplyDamage(battleCritterLeft.critterDisplay);
				}
				
				if (battleCritterLeft.isWaitingForApplySkillEffectCallback)
				{
					ApplySkillEffect(battleCritterLeft.critterDisplay);
				}
				
				if (battleCritterLeft.isWaitingForSkillEndCallback)
				{
					EndSkillAnimation(battleCritterLeft.critterDisplay);
					sfxManager.StopAllLoopingSounds(1f);
				}
			}
			
			if (isMinigameRunning == false && battleCritterRight.IsInIdleAnimation())
			{
				if (battleCritterRight.isWaitingForApplyDamageCallback)
				{
					ApplyDamage(battleCritterRight.critterDisplay);
				}
				
				if (battleCritterRight.isWaitingForApplySkillEffectCallback)
				{
					ApplySkillEffect(battleCritterRight.critterDisplay);
				}
				
				if (battleCritterRight.isWaitingForSkillEndCallback)
				{
					EndSkillAnimation(battleCritterRight.critterDisplay);
					sfxManager.StopAllLoopingSounds(1f);
				}
			}
			else if (battleConfig.battleType == BATTLE_TYPE.STANDALONE && isMinigameRunning == false && battleCritterRight.IsInStandbyAnimation())
			{
				if (battleCritterRight.isWaitingForApplyDamageCallback)
				{
					ApplyDamage(battleCritterRight.critterDisplay);
				}
				
				if (battleCritterRight.isWaitingForApplySkillEffectCallback)
				{
					ApplySkillEffect(battleCritterRight.critterDisplay);
				}
				
				if (battleCritterRight.isWaitingForSkillEndCallback)
				{
					EndSkillAnimation(battleCritterRight.critterDisplay);
					sfxManager.StopAllLoopingSounds(1f);
				}
			}
		}
		
		// battle fast update loop
		public void FastUpdateBattle()
		{
			// Resolves one turn instantly, with no animation: damage, drops and skill effects are
			// applied directly, and the battle ends as soon as a critter is at zero HP. Once death
			// particles exist it does nothing.
			if (runDeathParticleOnes) return;
			
			if (battleCritterLeft.needsSkillRefresh || battleCritterRight.needsSkillRefresh)
			{
				RefreshAllAvailableSkills();
			}
			
			battleCritterLeft.SetNextSkill(battleCritterRight);
			battleCritterRight.SetNextSkill(battleCritterLeft);
			
			if (isFirstTurn)
			{
				isFirstTurn = false;
				
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					battleCritterLeft.skillChargeTimer = 0;
					battleCritterRight.skillChargeTimer = 100;
				}
				else
				{
					battleCritterLeft.skillChargeTimer = 100;
					battleCritterRight.skillChargeTimer = 0;
				}
			}
			
			// The side whose timer is the minimum ends at exactly 0 because x - x is 0 in floating
			// point, which is what the equality tests below rely on.
			float minDeltaTime = GetMinSkillChargeDeltaTime();
			UpdateTimers(minDeltaTime);
			
			if (battleCritterLeft.skillChargeTimer == 0 && battleCritterRight.skillChargeTimer > 0)
			{
				PrepCrittersForNextSkill();
				battleCritterLeft.UpdateStatusEffects(minDeltaTime);
				
				if (!battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN) && !battleCritterLeft.HasStatusEffect(SKILL_EFFECT.SLEEP))
				{
					battleCritterRight.TakeDamage(battleCritterLeft, battleConfig);
					CheckCritterItemDrop(battleCritterLeft);
					ApplySkillEffectOnCritter(battleCritterLeft, battleCritterRight);
					
					CheckTurnsLimit(); //standalone mode will end after certain numebr of turns
				}
				battleCritterLeft.DoIdle();
			}
			else if (battleCritterRight.skillChargeTimer == 0 && battleCritterLeft.skillChargeTimer > 0)
			{
				PrepCrittersForNextSkill();
                battleCritterRight.UpdateStatusEffects(minDeltaTime);

                if (!battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN) && !battleCritterRight.HasStatusEffect(SKILL_EFFECT.SLEEP))
                {
                    battleCritterLeft.TakeDamage(battleCritterRight, battleConfig);
                    CheckCritterItemDrop(battleCritterRight);
                    ApplySkillEffectOnCritter(battleCritterRight, battleCritterLeft);

                    CheckTurnsLimit(); //standalone mode will end after certain numebr of turns
                }
                battleCritterRight.DoIdle();
			}
			else
			{
				// Equal timers reach zero together; a coin flip decides which side deals damage
				// this turn.
				int randomTurn = UnityEngine.Random.Range(0, 2); //0 or 1
				
				if (randomTurn >= 1)
				{
					battleCritterRight.UpdateStatusEffects(minDeltaTime);
					battleCritterLeft.skillChargeTimer = 0;

					if (!battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN) && !battleCritterRight.HasStatusEffect(SKILL_EFFECT.SLEEP))
					{
						battleCritterLeft.TakeDamage(battleCritterRight, battleConfig);
						CheckCritterItemDrop(battleCritterRight);
						ApplySkillEffectOnCritter(battleCritterRight, battleCritterLeft);
					}
					
					battleCritterRight.DoIdle();
				}
				else
				{
					battleCritterRight.skillChargeTimer = 0;

					if (!battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN) && !battleCritterLeft.HasStatusEffect(SKILL_EFFECT.SLEEP))
					{
						battleCritterRight.TakeDamage(battleCritterLeft, battleConfig);
						CheckCritterItemDrop(battleCritterLeft);
						ApplySkillEffectOnCritter(battleCritterLeft, battleCritterRight);
					}
					
					battleCritterLeft.DoIdle();
				}

				CheckTurnsLimit();
			}

			isFirstTurn = false;
			
			// Unlike UpdateBattle there is no KO animation here: the battle finishes at once, and
			// the loser's display is hidden behind the death particles.
			if (battleCritterLeft.currentHP <= 0)
			{
				winningCritter = battleCritterRight;
				battleCritterRight.isWinner = true;
				
				isBattleFinished = true;
				UpdateUIEvent.Raise();
				
				if (!runDeathParticleOnes)
				{
					GameObject deathParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
					deathParticle.transform.parent = battleCritterLeft.critterDisplay.transform.parent.parent;
					deathParticle.transform.localPosition = Vector3.zero;
					deathParticle.transform.localScale = Vector3.one;
					battleCritterLeft.critterDisplay.SetActive(false);
					runDeathParticleOnes = true;
				}
			}
			else if (battleCritterRight.currentHP <= 0)
			{
				winningCritter = battleCritterLeft;
				battleCritterLeft.isWinner = true;

				isBattleFinished = true;
				UpdateUIEvent.Raise();
				
				if (!runDeathParticleOnes)
				{
					GameObject deathParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
					deathParticle.transform.parent = battleCritterRight.critterDisplay.transform.parent.parent;
					deathParticle.transform.localPosition = Vector3.zero;
					deathParticle.transform.localScale = Vector3.one;
					battleCritterRight.critterDisplay.SetActive(false);
					runDeathParticleOnes = true;
				}
			}
		}
			
		/// <summary>
		/// Counts each resolved fast-forward turn. The post-increment means the cap first triggers
		/// on the call where the count is already 500.
		/// </summary>
		private void CheckTurnsLimit()
		{
			if (turnsCount++ >= 500)//standalone battle
			{
				Debug.LogWarning("finishing battle prematurely due to too many turns");
				// The lower-HP side is set to -1 so the next check ends the battle, e.g. 40 vs 25
				// knocks out the right critter; equal HP is settled by a coin flip.
				if (battleCritterLeft.currentHP > battleCritterRight.currentHP) battleCritterRight.currentHP = -1;
				else if (battleCritterRight.currentHP > battleCritterLeft.currentHP) battleCritterLeft.currentHP = -1;
				else if (UnityEngine.Random.Range(0, 2) >= 1) battleCritterLeft.currentHP = -1;
				else battleCritterRight.currentHP = -1;
			}
		}
		
		/// <summary>
		/// A non-negative item id marks a pending drop; it is given to the player as food with its
		/// quantity, then both values return to -1 so the same drop is not credited twice. player
		/// must be assigned before a drop occurs.
		/// </summary>
		public void CheckCritterItemDrop(IBattleCritter battCritter)
		{
			if (battCritter.lastItemIdDrop >= 0)//for the telnotix 'Farm' mode
			{
				player.AddItem("food", battCritter.lastItemIdDrop.ToString(), battCritter.lastItemDropQty.ToString());
				battCritter.lastItemIdDrop = -1;
				battCritter.lastItemDropQty = -1;
			}
		}
		
		public void SpeedUpBattle()
		{
			if (isMinigameRunning) return;
			
			// Toggles between 1x and 4x; any other current scale, such as 2 or 0, goes back to 1x.
			// Ignored while a minigame is open.
			if (Time.timeScale == 1.0f) SetTimeScale(4.0f);
			else SetTimeScale(1.0f);
		}
		
		private float GetMinSkillChargeDeltaTime()
		{
			return Mathf.Min(battleCritterLeft.skillChargeTimer, battleCritterRight.skillChargeTimer);
		}
		
		/// <summary>
		/// battleTime grows by charge units consumed, not by seconds.
		/// </summary>
		private void UpdateTimers(float minDeltaTime)
		{
			battleCritterLeft.skillChargeTimer -= minDeltaTime;
			battleCritterRight.skillChargeTimer -= minDeltaTime;
			
			battleTime += minDeltaTime;
		}
		
		#region animation events handling
		/// <summary>
		/// Only the side whose display raised the event and is still animating a skill ends it; the
		/// opposite side, paused when this skill activated, is then released. Remnant effects are
		/// cleared in every case.
		/// </summary>
		public void EndSkillAnimation(GameObject triggeringGO)
		{
			if (triggeringGO.name == LEFT_CRITTER_GO_NEW_NAME &&
			    battleCritterLeft.IsAnimatingSkill())
			{
				battleCritterLeft.EndSkill();
				
				if (battleCritterRight.IsSkillActivationPaused())
				{
					battleCritterRight.UnpauseSkillActivation();
				}
			}
			else if (triggeringGO.name == RIGHT_CRITTER_GO_NEW_NAME &&
			         battleCritterRight.IsAnimatingSkill())
			{
				battleCritterRight.EndSkill();
				
				if (battleCritterLeft.IsSkillActivationPaused())
				{
					battleCritterLeft.UnpauseSkillActivation();
				}
			}
			
			ClearGFXRemnants();
		}
		
		/// <summary>
		/// Walks the children of each side's start position: the placeholder is kept, death
		/// particles and KO objects are kept unless removeAll is set, and the popup holder survives
		/// with its labels hidden when removeAll is set. Everything else is destroyed, and so is
		/// the content of each GFX_ child on the displays.
		/// </summary>
		private void ClearGFXRemnants(bool removeAll = false)
		{
			foreach (Transform child in battleCritterLeft.critterDisplay.transform.parent.parent) 
			{
				if (child.gameObject.name.Equals("LeftCritterPlaceholder"))
				{
					continue;
				}
				else if (child.gameObject.name.Contains("critter_die_particles") && !removeAll)
				{
					continue;
				}
				else if (child.gameObject.name.Contains("new_critter_ko") && !removeAll)
				{
					continue;
				}
				else if (child.gameObject.name.Contains(POPUP_PARENT_GO_NAME))
				{
					if (removeAll)
					{
						foreach (Transform grandchild in child) 
						{
							NGUITools.SetActive(grandchild.gameObject, false);
						}
					}
				}
				else
				{
					// Destroy is deferred to the end of the frame in Unity, so removing children
					// while iterating over the transform does not disturb the loop.
					GameObject.Destroy(child.gameObject);
				}
			}
			
			foreach (Transform child in battleCritterRight.critterDisplay.transform.parent.parent) 
			{
				if (child.gameObject.name.Equals("RightCritterPlaceholder"))
				{
					continue;
				}
				else if (child.gameObject.name.Contains("critter_die_particles") && !removeAll)
				{
					continue;
				}
				else if (child.gameObject.name.Contains("new_critter_ko") && !removeAll)
				{
					continue;
				}
				else if (child.gameObject.name.Contains(POPUP_PARENT_GO_NAME))
				{
					if (removeAll)
					{
						foreach (Transform grandchild in child) 
						{
							NGUITools.SetActive(grandchild.gameObject, false);
						}
					}
				}
				else
				{
					GameObject.Destroy(child.gameObject);
				}
			}
			
			foreach (Transform child  in battleCritterLeft.critterDisplay.transform) 
			{
				if (child.gameObject.name.Contains("GFX_"))
				{
					foreach (Transform grandchild in child) 
					{
						GameObject.Destroy(grandchild.gameObject);
					}
				}
			}
			
			foreach (Transform child  in battleCritterRight.critterDisplay.transform) 
			{
				if (child.gameObject.name.Contains("GFX_"))
				{
					foreach (Transform grandchild in child) 
					{
						GameObject.Destroy(grandchild.gameObject);
					}
				}
			}
		}
		
		/// <summary>
		/// Damage callback raised by the attacker's animation. It applies damage once per pending
		/// callback, then shows fire tint, camera shake, popups and hit sound only when damage is
		/// above zero, credits drops, and shows evade feedback for non-support skills. The UI is
		/// refreshed even when nothing matched.
		/// </summary>
		public void ApplyDamage(GameObject triggeringGO)
		{
			if (triggeringGO.name == LEFT_CRITTER_GO_NEW_NAME &&
			    battleCritterLeft.IsAnimatingSkill())
			{
				if (battleCritterLeft.isWaitingForApplyDamageCallback)
				{
					float damageVal = battleCritterRight.TakeDamage(battleCritterLeft, battleConfig);
					
					//standalone mode
					if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
					{
						// Standalone: the computed damage is added back and the scripted value is
						// subtracted instead, so the HP shown follows the script; once the battle
						// is finishing HP is pinned to 0.
						if (!isBattleFinishing)
						{
							battleCritterRight.currentHP += damageVal;
							
							if (!StandaloneBattleManager.infiniteHP)
							{
								int seqSize = StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
								// The move index has already advanced when damage lands, so the
								// previous entry is read: with index 0 and 4 moves this reads
								// entry 3. The damage list must have the same length as the move
								// list.
								damageVal = StandaloneBattleManager.damageValSequences[StandaloneBattleManager.currentBattleIndex][(StandaloneBattleManager.currentSkillIndex - 1 + seqSize) % seqSize];
								battleCritterRight.currentHP -= damageVal;
							}
						}
						else
						{
							battleCritterRight.currentHP = 0;
						}
					}

					//applying color tint and fire damage effect
					ICritterSkill critterSkill = battleCritterLeft.nextSkill;
					
					if (damageVal > 0)
					{
						if (critterSkill.element == ELEMENT.FIRE)
						{
							battleCritterRight.damageColor = BattleCritter.CritterColors ["firehit"];
							battleCritterRight.colorUpdateNeeded = true;
							ApplyGFX(battleCritterRight.critterDisplay, "FIRE_DAMAGE");
						}
						
						if (battleCritterRight.isHitWithCritical)
						{
							ApplyGFX(null, "CAMERA_SHAKE");
						}
						
						if (!battleCritterRight.isEvadedAttack)
						{
							// Popups show damage rounded up, e.g. 12.2 shows 13; an evaded attack
							// gets no number.
							if (battleCritterRight.isHitWithCritical) ApplyPopupGFX(battleCritterRight, BATTLE_POPUP_TYPE.CRIT_DAMAGE, Mathf.CeilToInt(damageVal));
							else ApplyPopupGFX(battleCritterRight, BATTLE_POPUP_TYPE.NORMAL_DAMAGE, Mathf.CeilToInt(damageVal));
						}
						
						ShowHitGFX(battleCritterLeft);
						
						// The string is parsed by PlaySFX as name, loop flag and x, y, z offsets
						// local to the attacker's display.
						PlaySFX(battleCritterLeft.critterDisplay, "hit,false,-6,0,0");
					}

					//loot drops
					CheckCritterItemDrop(battleCritterLeft);

					//evade handling
					if (critterSkill.attackType != SKILL_ATTACK_TYPE.SUPPORT && battleCritterRight.isEvadedAttack)
					{
						// CHANGE_TINT takes a duration then RGBA, so the evade color fades to
						// white over one second.
						ExternalGFXEvent("RIGHT_EVADE");
						
						battleCritterRight.gfxColor = BattleCritter.CritterColors ["evade"];
						ApplyGFX(battleCritterRight.critterDisplay, "CHANGE_TINT,1,1,1,1,1");
					}
				}
			}
			else if (triggeringGO.name == RIGHT_CRITTER_GO_NEW_NAME &&
			         battleCritterRight.IsAnimatingSkill() && battleCritterRight.isWaitingForApplyDamageCallback)
			{
				// Right-side mirror of the block above, with the pending-damage check folded into
				// the condition.
				float damageVal = battleCritterLeft.TakeDamage(battleCritterRight, battleConfig);
				
				//standalone mode
				if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
				{
					if (!isBattleFinishing)
					{
						battleCritterLeft.currentHP += damageVal;
						
						if (!StandaloneBattleManager.infiniteHP)
						{
							int seqSize = StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
							damageVal = StandaloneBattleManager.damageValSequences[StandaloneBattleManager.currentBattleIndex][(StandaloneBattleManager.currentSkillIndex - 1 + seqSize) % seqSize];
							battleCritterLeft.currentHP -= damageVal;
						}
					}
					else
					{
						battleCritterLeft.currentHP = 0;
					}
				}

				//applying color tint and fire damage effect
				ICritterSkill critterSkill = battleCritterRight.nextSkill;
				
				if (damageVal > 0)
				{
					if (critterSkill.element == ELEMENT.FIRE)
					{
						battleCritterLeft.damageColor = BattleCritter.CritterColors ["firehit"];
						battleCritterLeft.colorUpdateNeeded = true;
						ApplyGFX(battleCritterLeft.critterDisplay, "FIRE_DAMAGE");
					}
					
					if (battleCritterLeft.isHitWithCritical)
					{
						ApplyGFX(null, "CAMERA_SHAKE");
					}
					
					if (!battleCritterLeft.isEvadedAttack)
					{
						if (battleCritterLeft.isHitWithCritical) ApplyPopupGFX(battleCritterLeft, BATTLE_POPUP_TYPE.CRIT_DAMAGE, Mathf.CeilToInt(damageVal));
						else ApplyPopupGFX(battleCritterLeft, BATTLE_POPUP_TYPE.NORMAL_DAMAGE, Mathf.CeilToInt(damageVal));
					}

					ShowHitGFX(battleCritterRight);
					
					PlaySFX(battleCritterRight.critterDisplay, "hit,false,-6,0,0");
				}

				//loot drops
				CheckCritterItemDrop(battleCritterRight);

				//evade handling
				if (critterSkill.attackType != SKILL_ATTACK_TYPE.SUPPORT && battleCritterLeft.isEvadedAttack)
				{
					ExternalGFXEvent("LEFT_EVADE");
					
					battleCritterLeft.gfxColor = BattleCritter.CritterColors ["evade"];
					ApplyGFX(battleCritterLeft.critterDisplay, "CHANGE_TINT,1,1,1,1,1");
				}
			}

			UpdateUIEvent.Raise();
		}
		
		public void ShowHitGFX(IBattleCritter hitterCritter)
		{
		}
		
		/// <summary>
		/// Skill-effect callback: applies the caster's effects only while its animation is on and
		/// the callback is pending, then refreshes the UI.
		/// </summary>
		public void ApplySkillEffect(GameObject triggeringGO)
		{
			if (triggeringGO.name == LEFT_CRITTER_GO_NEW_NAME &&
			    battleCritterLeft.IsAnimatingSkill())
			{
				if (battleCritterLeft.isWaitingForApplySkillEffectCallback)
				{
					ApplySkillEffectOnCritter(battleCritterLeft, battleCritterRight);
				}
			}
			else if (triggeringGO.name == RIGHT_CRITTER_GO_NEW_NAME &&
			         battleCritterRight.IsAnimatingSkill() && battleCritterRight.isWaitingForApplySkillEffectCallback)
			{
				ApplySkillEffectOnCritter(battleCritterRight, battleCritterLeft);
			}
			
			UpdateUIEvent.Raise();
		}
		
		private void ApplySkillEffectOnCritter(IBattleCritter caster, IBattleCritter enemy)
		{
			// One resisted flag is returned per effect, and isMissed is read in step with it, so
			// it must be at least as long.
			bool[] isResisted = caster.ActivateSkillEffects(enemy);
			isMissed = caster.isMissed;
			SKILL_EFFECT[] effects = caster.nextSkill.effects;

			// Effects can make skills available or unavailable, so both sides are refreshed after
			// any skill that carries effects.
			if (effects != null && effects.Length > 0)
			{
				RefreshAllAvailableSkills();
			}

			if (isResisted != null)
			{
				for (int i = 0; i < isResisted.Length; i++)
				{
					if (isResisted[i])
					{
						// Only the first resisted effect produces a popup, showing "missed" if it
						// was a miss and "resist" otherwise.
						if (isMissed[i] == true)
						{
							ApplyPopupGFX(enemy, BATTLE_POPUP_TYPE.STAT_EFF_MISSED, null);
							break;
						}
						
						ApplyPopupGFX(enemy, BATTLE_POPUP_TYPE.STAT_EFF_RESIST, null);						
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Both sides are filtered by the same union of effects, so an effect on either critter
		/// affects the skills both may choose.
		/// </summary>
		private void RefreshAllAvailableSkills()
		{
			SKILL_EFFECT[] activeEffects = GetAllActiveSkillEffects();
			
			battleCritterLeft.RefreshAvailableSkillsByStatusEffects(activeEffects);
			battleCritterRight.RefreshAvailableSkillsByStatusEffects(activeEffects);
		}
		
		/// <summary>
		/// Union of the two sides' effects. Left's list is copied as is, and right's entries are
		/// added only if absent: left [STUN] and right [STUN, SLEEP] give [STUN, SLEEP].
		/// </summary>
		public SKILL_EFFECT[] GetAllActiveSkillEffects()
		{
			List<SKILL_EFFECT> activeEffectsList = new List<SKILL_EFFECT>();
			
			SKILL_EFFECT[] leftEffects = battleCritterLeft.GetAllStatusEffects();
			
			for (int i = 0; i < leftEffects.Length; i++)
			{
				activeEffectsList.Add(leftEffects[i]);
			}
			
			SKILL_EFFECT[] rightEffects = battleCritterRight.GetAllStatusEffects();
			
			foreach (SKILL_EFFECT rightEffect in rightEffects)
			{
				if (activeEffectsList.IndexOf(rightEffect) < 0)
				{
					activeEffectsList.Add(rightEffect);
				}
			}
			
			SKILL_EFFECT[] activeEffectsArray = new SKILL_EFFECT[activeEffectsList.Count];
			activeEffectsList.CopyTo(activeEffectsArray);
			
			return activeEffectsArray;
		}
		
		/// <summary>
		/// The defender plays its hit reaction only from standby, slumps if stunned and triggers a
		/// camera shake on a critical hit.
		/// </summary>
		public void ApplyHitAnimation(GameObject triggeringGO)
		{
			if (triggeringGO.name == LEFT_CRITTER_GO_NEW_NAME &&
			    battleCritterLeft.IsAnimatingSkill())
			{
				if (battleCritterRight.IsInStandbyAnimation())
				{
					battleCritterRight.DoHit();//enemy get hit
					
					if (battleCritterRight.HasStatusEffect(SKILL_EFFECT.STUN))
					{
						battleCritterRight.DoSlump();
					}
					
					if (battleCritterRight.isHitWithCritical)
					{
						ApplyGFX(null, "CAMERA_SHAKE");
					}
				}
			}
			else if (triggeringGO.name == RIGHT_CRITTER_GO_NEW_NAME &&
			         battleCritterRight.IsAnimatingSkill()
			         && battleCritterLeft.IsInStandbyAnimation())
			{
				battleCritterLeft.DoHit();
				
				if (battleCritterLeft.HasStatusEffect(SKILL_EFFECT.STUN))
				{
					battleCritterLeft.DoSlump();
				}
				
				if (battleCritterLeft.isHitWithCritical)
				{
					ApplyGFX(null, "CAMERA_SHAKE");
				}
			}
		}
		
		/// <summary>
		/// Handles a named graphic effect from an animation event or from this class. The four
		/// parameterised names arrive as comma-separated strings, with the name first. Effects with
		/// an asset URL are spawned and placed; URL-less names switch hide-in-ground, camera depth,
		/// shake, tint or fades.
		/// </summary>
		public void ApplyGFX(GameObject triggeringGO, string gfxName)
		{
			string[] onDemandParams = null;
			
			if (gfxName.Contains("CHANGE_TINT") || gfxName.Contains("TINT_UPDATE") ||
			    gfxName.Contains("FADE_IN") || gfxName.Contains("FADE_OUT"))
			{
				onDemandParams = gfxName.Split(new char[] { ',' });
				gfxName = onDemandParams[0];
			}

			ISkillGFXTypeLookup lookup = SkillGFXLookup.GFXReference(gfxName);
			ICritterTypeLookup triggeringGOLookup = null;
			
			//gets the critter
			if (triggeringGO != null)
			{
				// For damage and stun-halo effects the triggering display is the victim, so the
				// whitelist checked later is the attacker's (the other side's) gfx list.
				if (gfxName.Contains("_DAMAGE") || gfxName.Contains("STUN_HALO")) // states
				{
					IBattleCritter critter = (IsLeftCritter(triggeringGO)) ? battleCritterLeft : battleCritterRight;
					SKILL_EFFECT[] effects = critter.GetAllStatusEffects();
					
					if (gfxName.Contains("STUN_HALO"))
					{
						Transform stunEffect = critter.critterDisplay.transform.Find("STUN");

						// A stun halo is added only when the critter is stunned and its STUN child
						// holds no halo yet.
						if (stunEffect.childCount > 0 || Array.IndexOf(effects, SKILL_EFFECT.STUN) < 0)
						{
							return;
						}
					}

					triggeringGOLookup = (IsLeftCritter(triggeringGO)) ? CritterLookup.CritterReference(battleCritterRight.critter.type) : CritterLookup.CritterReference(battleCritterLeft.critter.type);
				}
				else
				{
					triggeringGOLookup = (IsLeftCritter(triggeringGO)) ? CritterLookup.CritterReference(battleCritterLeft.critter.type) : CritterLookup.CritterReference(battleCritterRight.critter.type);
				}
			}
			
			if (lookup.url != null && !lookup.url.Equals(string.Empty))
			{
				Transform psTransform = null;
				
				// The spawn point is either a named child of the triggering display or, for arena
				// effects, the stage child named like the display's start-position transform.
				if (lookup.isArena == false)
				{
					psTransform = triggeringGO.transform.FindChild(lookup.spawnPtName);
				}
				else
				{
					psTransform = stage.transform.FindChild(triggeringGO.transform.parent.parent.name);
				}
				
				// An effect not listed for the relevant critter type is ignored even if its asset
				// is loaded.
				if (triggeringGOLookup != null && Array.IndexOf(triggeringGOLookup.gfx, gfxName) < 0)
				{
					return;
				}
				
				if (assetManager.assets.ContainsKey(lookup.url) && assetManager.assets[lookup.url] != null)
				{
					GameObject gfxPrefab = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[lookup.url]);
					
					// Local effects are parented under the enemy's start position or the spawn
					// point; other effects go under the trigger's start position and are moved to
					// the spawn point's world position.
					if (lookup.isLocal == true)
					{
						if (lookup.isPlacedOnEnemy == true)
						{
							if (IsLeftCritter(triggeringGO))
							{
								gfxPrefab.transform.parent = battleCritterRight.critterDisplay.transform.parent.parent;
							}
							else
							{
								gfxPrefab.transform.parent = battleCritterLeft.critterDisplay.transform.parent.parent;
							}

							gfxPrefab.transform.RotateAround(gfxPrefab.transform.localPosition, Vector3.up, 180);
							gfxPrefab.transform.localScale = Vector3.Scale(gfxPrefab.transform.localScale, lookup.scaleFactor);
						}
						else
						{
							gfxPrefab.transform.parent = psTransform;
						}
					}
					else
					{
						gfxPrefab.transform.parent = triggeringGO.transform.parent.parent;
					}

					gfxPrefab.transform.localScale = Vector3.one;
					
					// Left-side effects are turned 180 degrees about the up axis and scaled by the
					// lookup's factor, so they face the opposite way to right-side effects.
					if (IsLeftCritter(triggeringGO))
					{
						gfxPrefab.transform.RotateAround(gfxPrefab.transform.localPosition, Vector3.up, 180);
						gfxPrefab.transform.localScale = Vector3.Scale(gfxPrefab.transform.localScale, lookup.scaleFactor);
					}
					
					if (lookup.isLocal == true)
					{
						gfxPrefab.transform.localPosition = Vector3.zero;
					}
					else
					{
						gfxPrefab.transform.position = psTransform.position;
					}
					
					// Depth is set from the number of siblings: with 3 children a normal effect
					// gets z -3, drawn in front of the earlier ones, while a stun halo gets z 30.
					int siblingIndex = gfxPrefab.transform.parent.childCount;
					Vector3 localPosition = gfxPrefab.transform.localPosition;
					
					if (gfxName.Contains("STUN_HALO"))
					{
						localPosition.z = siblingIndex * 10;
					}
					else
					{
						localPosition.z = -siblingIndex;
					}
					
					gfxPrefab.transform.localPosition = localPosition;
					
					if (lookup.isPlacedAtBack)
					{
						Utilities.ChangeLayersRecursively(gfxPrefab, "battlegfxrear");
					}
				}
			}
			else if (lookup.name.Equals("HIDE_IN_GROUND"))
			{
				// The two hide-in-ground names switch the stage view's per-side hide-in-ground
				// state on and off.
				if (IsLeftCritter(triggeringGO))
				{
					stageView.HIGLeftOn();
				}
				else
				{
					stageView.HIGRightOn();
				}
			}
			else if (lookup.name.Equals("HIDE_IN_GROUND_OFF"))
			{
				if (IsLeftCritter(triggeringGO))
				{
					stageView.HIGLeftOff();
				}
				else
				{
					stageView.HIGRightOff();
				}
			}
			else if (lookup.name.Equals("DEPTH_CHANGE_BEHIND_ENEMY"))
			{
				// Camera depth 5 draws after depth 0, so swapping these values puts one critter in
				// front of the other.
				if (IsLeftCritter(triggeringGO))
				{
					battleCritterLeft.camera.depth = 0;
					battleCritterRight.camera.depth = 5;
				}
				else
				{
					battleCritterRight.camera.depth = 0;
					battleCritterLeft.camera.depth = 5;
				}
			}
			else if (lookup.name.Equals("DEPTH_CHANGE_INFRONTOF_ENEMY"))
			{
				if (IsLeftCritter(triggeringGO))
				{
					battleCritterLeft.camera.depth = 5;
					battleCritterRight.camera.depth = 0;
				}
				else
				{
					battleCritterRight.camera.depth = 5;
					battleCritterLeft.camera.depth = 0;
				}
			}
			else if (lookup.name.Equals("CAMERA_SHAKE"))
			{
				// A null triggeringGO is only usable for effects such as this one, which never
				// touches the display.
				if (ExternalGFXEvent != null) ExternalGFXEvent("CAMERA_SHAKE");
			}
			else if (lookup.name.Contains("CHANGE_TINT"))
			{
				IBattleCritter critter = (IsLeftCritter(triggeringGO)) ? battleCritterLeft : battleCritterRight;
				
				// Tweens from the critter's current gfxColor to the parsed RGBA over the given
				// seconds, with OnChangeCritterTint receiving each step on the display.
				iTween.ValueTo(critter.critterDisplay,
				               iTween.Hash("from", critter.gfxColor,
				            		   "to",  new Color(Convert.ToSingle(onDemandParams[2]), Convert.ToSingle(onDemandParams[3]), Convert.ToSingle(onDemandParams[4]), Convert.ToSingle(onDemandParams[5])),
				            		   "time", Convert.ToSingle(onDemandParams[1]),
				            		   "onupdate" , "OnChangeCritterTint",
				            		   "onupdateparams", critter.critterDisplay));
			}
			else if (lookup.name.Equals("TINT_UPDATE"))
			{
				IBattleCritter critter = (IsLeftCritter(triggeringGO)) ? battleCritterLeft : battleCritterRight;
				// Sets the color immediately: here the RGBA starts at parameter 1, as there is no
				// duration.
				critter.gfxColor = new Color(Convert.ToSingle(onDemandParams[1]), Convert.ToSingle(onDemandParams[2]), Convert.ToSingle(onDemandParams[3]), Convert.ToSingle(onDemandParams[4]));
				critter.colorUpdateNeeded = true;
			}
			else if (lookup.name.Equals("FADE_IN"))
			{
				foreach (Transform child in triggeringGO.transform) 
				{
					if (child.name.Equals(onDemandParams[1]))
					{
						GfxFadeInMonitor fadeInMonitor = child.gameObject.GetComponent<GfxFadeInMonitor>();
						
						if (fadeInMonitor == null)
						{
							fadeInMonitor = child.gameObject.AddComponent<GfxFadeInMonitor>();
						}
						else
						{
							fadeInMonitor = child.gameObject.AddComponent<GfxFadeInMonitor>();
						}
						
						// Parameter 1 names the child to fade and parameter 2 its duration in
						// seconds.
						fadeInMonitor.duration = Convert.ToSingle(onDemandParams[2]);
						fadeInMonitor.Setup();
						fadeInMonitor.StartFadeIn();
					}
				}
			}
			else if (lookup.name.Equals("FADE_OUT"))
			{
				foreach (Transform child in triggeringGO.transform) 
				{
					if (child.name.Equals(onDemandParams[1]))
					{
						GfxFadeOutMonitor fadeOutMonitor = child.gameObject.GetComponent<GfxFadeOutMonitor>();
						
						if (fadeOutMonitor == null)
						{
							fadeOutMonitor = child.gameObject.AddComponent<GfxFadeOutMonitor>();
						}
						else
						{
							fadeOutMonitor = child.gameObject.AddComponent<GfxFadeOutMonitor>();
						}
						
						fadeOutMonitor.duration = Convert.ToSingle(onDemandParams[2]);
						fadeOutMonitor.Setup();
						fadeOutMonitor.StartFadeOut();
					}
				}
			}
		}
		
		/// <summary>
		/// Shows a damage, crit, resist or missed label above a critter; nothing is shown while
		/// fast-forwarding. The popup holder is moved to the critter type's popup x and y, keeping
		/// its z.
		/// </summary>
		private void ApplyPopupGFX(IBattleCritter sourceCritter, BATTLE_POPUP_TYPE popupType, object param)
		{
			if (isFastForwarding)
				return;
			
			Transform critterTransform = sourceCritter.critterDisplay.transform.parent.parent;
			Transform popupParent = critterTransform.Find(POPUP_PARENT_GO_NAME);
			
			GameObject popupLabel = null;
			
			if (popupType == BATTLE_POPUP_TYPE.NORMAL_DAMAGE)
			{
				popupLabel = popupParent.Find("LabelNormalDamage").gameObject;
				// param must be a boxed int for the two damage types and may be null for resist
				// and missed.
				popupLabel.GetComponent<UILabel>().text = ((int)param).ToString();
			}
			else if (popupType == BATTLE_POPUP_TYPE.CRIT_DAMAGE)
			{
				popupLabel = popupParent.Find("LabelCritDamage").gameObject;
				popupLabel.GetComponent<UILabel>().text = ((int)param).ToString() + "!";
				NGUITools.SetActive(popupLabel, true);
			}
			else if (popupType == BATTLE_POPUP_TYPE.STAT_EFF_RESIST)
			{
				popupLabel = popupParent.Find("LabelResist").gameObject;
			}
			else if (popupType == BATTLE_POPUP_TYPE.STAT_EFF_MISSED)
			{
				popupLabel = popupParent.Find("LabelMissed").gameObject;
			}
			
			Vector3 localPos = popupParent.transform.localPosition;
			Vector2 labelPosition = CritterLookup.CritterReference(sourceCritter.critter.type).batlleCritterPopupPosition;
			localPos.x = labelPosition.x;
			localPos.y = labelPosition.y;
			popupParent.transform.localPosition = localPos;
			
			if (popupLabel != null)
			{
				// The tween is reset before playing so a second hit restarts the animation instead
				// of continuing it.
				popupLabel.GetComponent<TweenPosition>().ResetToBeginning();
				popupLabel.GetComponent<TweenPosition>().Play(true);
			}
			NGUITools.SetActive(popupLabel, true);
		}
		
		/// <summary>
		/// Spawns a random small or large hit effect at each child of the attacker's display whose
		/// name contains HIT. The small effect is shrunk to 0.3 scale.
		/// </summary>
		public void ApplyHitGFX(IBattleCritter hitterCritter)
		{
			List<Transform> hitWrapperTransforms = new List<Transform>();
			
			foreach (Transform child in hitterCritter.critterDisplay.transform) 
			{
				if (child.gameObject.name.Contains("HIT"))
				{
					hitWrapperTransforms.Add(child);
				}
			}
			
			for (int i = 0; i < hitWrapperTransforms.Count; i++)
			{
				Transform hitWrapperTransform = hitWrapperTransforms[i];
				int gfxRandomIndex = UnityEngine.Random.Range(0, hitGFXTypes.Length);
				string gfxURL = string.Empty;
				
				if (gfxRandomIndex == 0)
				{
					gfxURL = BattleAssetManager.defaultAssetUrls["hit_small"];
				}
				else
				{
					gfxURL = BattleAssetManager.defaultAssetUrls["hit_big"];
				}
				
				if (!gfxURL.Equals(string.Empty))
				{
					GameObject gfxPrefab = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[gfxURL]);
					gfxPrefab.transform.parent = hitterCritter.critterDisplay.transform.parent;
					gfxPrefab.transform.position = hitWrapperTransform.position;
					
					gfxPrefab.transform.localScale = (gfxRandomIndex == 0) ? new Vector3(0.3f, 0.3f, 0.3f) : Vector3.one;
				}
			}
		}
		
		/// <summary>
		/// Plays a sound from an event string of the form "name,loop,x,y,z"; nothing plays while
		/// fast-forwarding. The offset is in the triggering display's local space and is converted
		/// to a world position.
		/// </summary>
		public void PlaySFX(GameObject triggeringGO, string sfxName)
		{
			if (isFastForwarding) return;
			
			IBattleCritter attackingCritter, defendingCritter;
			string[] onDemandParams = null;
			
			attackingCritter = (IsLeftCritter(triggeringGO)) ? battleCritterLeft : battleCritterRight;
			defendingCritter = (IsLeftCritter(triggeringGO)) ? battleCritterRight : battleCritterLeft;
			
			onDemandParams = sfxName.Split(new char[] { ',' });
			sfxName = onDemandParams[0];
			
			// A hit from a non-support skill is silent when the defender evaded; otherwise the hit
			// effects are spawned and the sound plays. Other sounds must be listed for the
			// attacker's critter type.
			if (sfxName.Equals("hit") && attackingCritter.nextSkill.attackType != SKILL_ATTACK_TYPE.SUPPORT)
			{
				if (defendingCritter.isEvadedAttack)
				{
					return;
				}
				else
				{
					ApplyHitGFX(attackingCritter);
				}
			}
			else
			{
				ICritterTypeLookup lookup = CritterLookup.CritterReference(attackingCritter.critter.type);
				
				if (lookup != null && Array.IndexOf(lookup.sfx, sfxName) < 0)
				{
					return;
				}
			}
			
			bool loop = Convert.ToBoolean(onDemandParams[1]);
			Vector3 position = triggeringGO.transform.TransformPoint(new Vector3(Convert.ToSingle(onDemandParams[2]),
			                                                                     Convert.ToSingle(onDemandParams[3]),
			                                                                     Convert.ToSingle(onDemandParams[4])));
			
			sfxManager.Play(sfxName, loop, position);
		}
		
		/// <summary>
		/// The event string is "name,fadeTime"; the name is stopped over that fade time.
		/// </summary>
		public void StopSFX(GameObject triggeringGO, string sfxName)
		{
				string[] onDemandParams = null;
			
				onDemandParams = sfxName.Split(new char[] { ',' });
				sfxName = onDemandParams[0];

				sfxManager.Stop(sfxName, Convert.ToSingle(onDemandParams[1]));
		}
			
		/// <summary>
		/// Relies on the layer given recursively in PlaceCrittersOnStage, so any child of the left
		/// display counts as left.
		/// </summary>
		private bool IsLeftCritter(GameObject triggeringGO)
		{
			return (triggeringGO.layer == LayerMask.NameToLayer("battlecritterleft")) ? true : false;
		}
		#endregion // animations
		
		public void EndKOAnimation(GameObject triggeringGO)
		{
			isBattleFinishing = true;
		}
		
		public void EndBattle()
		{		
		}
		
		/// <summary>
		/// Pausing only sets the flag; resuming also writes the stored time scale back.
		/// </summary>
		public void TogglePauseBattle()
		{
			if (isPaused)
			{
				ResumeBattle();
			}
			else
			{
				PauseBattle();
			}
		}
		
		public void PauseBattle()
		{
			isPaused = true;
		}
		
		public void ResumeBattle()
		{
			isPaused = false;
			Time.timeScale = currentTimeScale;
		}
		
		/// <summary>
		/// Skipped while already fast-forwarding, while finishing, or after a death. Animations are
		/// frozen and the critters are marked fast-forwarding before FrameSkipCheck, so replayed
		/// callbacks apply their damage without popups or sounds; then one turn is resolved.
		/// </summary>
		public void FastForwardBattle()
		{
			if (isFastForwarding || isBattleFinishing)
				return;
			
			if (runDeathParticleOnes) return;
			
			//freezing game state - stop sprite animation
			battleCritterLeft.DoIdle();
			battleCritterRight.DoIdle();
			battleCritterLeft.ResetAnimation();
			battleCritterRight.ResetAnimation();
			battleCritterLeft.isFastForwarding = true;
			battleCritterRight.isFastForwarding = true;
			
			//fast forward
			isFastForwarding = true;
			FrameSkipCheck();
			ResetCritterColors();
			FastUpdateBattle();
		}
		
		public Dictionary<string,int> GetBattleRewards()
		{
			Dictionary<string,int> rewardsHash = new Dictionary<string, int>();
			rewardsHash.Add("coin", 1000);
			rewardsHash.Add("experience", 1000);
			
			return rewardsHash;
		}
		#endregion // battle update loop
		
		#region public api
		/// <summary>
		/// Result of the crit dial: the activating side's crit flag is set by the outcome and its
		/// pending skill is fired. It only acts in crit/evade mode, and there it also closes the
		/// minigame.
		/// </summary>
		public void OnCrit(bool activate)
		{
			if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_CRIT_EVADE)
			{
				if (activate)
				{
					if (battleCritterLeft.IsActivatingSkill())
					{
						battleCritterLeft.isCrit = true;
						Debug.Log("activatenextskill for leftcritter trigger 6");
						battleCritterLeft.ActivateNextSkill();
					}
					
					if (battleCritterRight.IsActivatingSkill())
					{
						battleCritterRight.isCrit = true;
						Debug.Log("activatenextskill for rightcritter trigger 3");
						battleCritterRight.ActivateNextSkill();
					}
				}
				else
				{
					if (battleCritterLeft.IsActivatingSkill())
					{
						battleCritterLeft.isCrit = false;
						Debug.Log("activatenextskill for leftcritter trigger 4");
						battleCritterLeft.ActivateNextSkill();
					}
					
					if (battleCritterRight.IsActivatingSkill())
					{
						battleCritterRight.isCrit = false;
						Debug.Log("activatenextskill for rightcritter trigger 5");
						battleCritterRight.ActivateNextSkill();
					}
				}
				
				isMinigameRunning = false;
			}
		}
		
		/// <summary>
		/// Result of the evade dial: the evaded flag goes on the defending side, opposite to the
		/// one activating, before the attacker's skill fires.
		/// </summary>
		public void OnEvade(bool activate)
		{
			if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_CRIT_EVADE)
			{
				if (activate)
				{
					if (battleCritterLeft.IsActivatingSkill())
					{
						battleCritterRight.isEvaded = true;
						Debug.Log("activatenextskill for leftcritter trigger 7");
						battleCritterLeft.ActivateNextSkill();
					}
					
					if (battleCritterRight.IsActivatingSkill())
					{
						battleCritterLeft.isEvaded = true;
						Debug.Log("activatenextskill for rightcritter trigger 8");
						battleCritterRight.ActivateNextSkill();
					}
				}
				else
				{
					if (battleCritterLeft.IsActivatingSkill())
					{
						battleCritterRight.isEvaded = false;
						Debug.Log("activatenextskill for leftcritter trigger 9");
						battleCritterLeft.ActivateNextSkill();
					}
					
					if (battleCritterRight.IsActivatingSkill())
					{
						battleCritterLeft.isEvaded = false;
						Debug.Log("activatenextskill for rightcritter trigger 10");
						battleCritterRight.ActivateNextSkill();
					}
				}
				
				isMinigameRunning = false;
			}
		}
		
		/// <summary>
		/// Maps the picked index to a skill type: 0 basic, 1 secondary, 2 support, and any other
		/// value also gives basic. The player's critter is idled, given that skill and activated,
		/// and the minigame is closed.
		/// </summary>
		public void OnMinigameSkillSelect(int skillSelected)//some hardcode number
		{
			Debug.Log("skillSelected: " + skillSelected);
			SKILL_ATTACK_TYPE skillType = SKILL_ATTACK_TYPE.BASIC;
			
			if (skillSelected == 0)
			{
				skillType = SKILL_ATTACK_TYPE.BASIC;
			}
			else if (skillSelected == 1)
			{
				skillType = SKILL_ATTACK_TYPE.SECONDARY;
			}
			else if (skillSelected == 2)
			{
				skillType = SKILL_ATTACK_TYPE.SUPPORT;
			}
			
			PrepCrittersForNextSkill();
			
			if (battleCritterLeft.isPlayerCritter)
			{
				battleCritterLeft.DoIdle();
				battleCritterLeft.SetNextSkill(battleCritterRight, skillType, battleConfig);
				Debug.Log("activatenextskill for leftcritter trigger 11");
				battleCritterLeft.ActivateNextSkill();
			}
			else
			{
				battleCritterRight.DoIdle();
				battleCritterRight.SetNextSkill(battleCritterLeft, skillType, battleConfig);
				Debug.Log("activatenextskill for rightcritter trigger 12");
				battleCritterRight.ActivateNextSkill();
			}
			
			isMinigameRunning = false;
		}
		
		public void SetTimeScale(float newTimeScale)
		{
			currentTimeScale = newTimeScale;
			
			Time.timeScale = currentTimeScale;
		}
		
		public void SetAutoBattle(bool turnAutoOn)
		{
			isAutoOn = turnAutoOn;
		}
		
		/// <summary>
		/// The flag is set after the event is raised, and it keeps FrameSkipCheck and SpeedUpBattle
		/// idle until a result callback clears it.
		/// </summary>
		public void DispatchMinigameStartEvent(BATTLE_DIAL_TYPE dialType)
		{
			ActivateMinigameEvent(dialType);
			isMinigameRunning = true;
		}
		
		public void UpdateCritterColors()
		{
			battleCritterLeft.UpdateColor();
			battleCritterRight.UpdateColor();
		}
		
		public void ResetCritterColors()
		{
			battleCritterLeft.ResetColor();
			battleCritterRight.ResetColor();
		}
		
		/// <summary>
		/// Destroy is deferred, so ClearGFXRemnants can still reach the start positions through the
		/// displays just removed in the same frame.
		/// </summary>
		public void HideCrittersForRewardsWindow()
		{
			RemoveCrittersOnStage();
			ClearGFXRemnants(true);
		}
		
		/// <summary>
		/// Spawns death particles over the loser and hides its display, at most once, sharing the
		/// flag with the update loops.
		/// </summary>
		public void DeathAnim()
		{
			if (!runDeathParticleOnes && battleCritterRight.isWinner)
			{
				ClearGFXRemnants();
				
				GameObject deathParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
				deathParticle.transform.parent = battleCritterLeft.critterDisplay.transform.parent.parent;
				deathParticle.transform.localPosition = Vector3.zero;
				deathParticle.transform.localScale = Vector3.one;
				battleCritterLeft.critterDisplay.SetActive(false);
				runDeathParticleOnes = true;
			}
			else if (!runDeathParticleOnes && battleCritterLeft.isWinner)
			{
				ClearGFXRemnants();
				
				GameObject deathParticle = (GameObject)GameObject.Instantiate((GameObject)assetManager.assets[BattleAssetManager.defaultAssetUrls["die_particles"]]);
				deathParticle.transform.parent = battleCritterRight.critterDisplay.transform.parent.parent;
				deathParticle.transform.localPosition = Vector3.zero;
				deathParticle.transform.localScale = Vector3.one;
				battleCritterRight.critterDisplay.SetActive(false);
				runDeathParticleOnes = true;
			}
		}
		
		/// <summary>
		/// Clicking adds a skill at the end of the queue and shows its zero-based position, e.g.
		/// the third skill shows 2; clicking a queued skill removes it, except during the queuing
		/// tutorial.
		/// </summary>
		public void ToggleSkillInQueue(BattleSkillControllerView skill)
		{
			if (playerSkillQueue.Contains(skill) == false)
			{
				playerSkillQueue.Enqueue(skill);
				
				skill.ShowSkillQueueOrder(GetOrderInQueue(skill));
				skill.DisableClick();
			}
			else
			{
				if (isInQueuingTutorial)
				{
					return;
				}

				RemoveSkillInQueue(skill);
			}

			Debug.Log("=====Queue Order=====");
			foreach (BattleSkillControllerView bscView in playerSkillQueue)
			{
				Debug.Log(bscView.gameObject.name);
			}
		}
		
		/// <summary>
		/// Queue has no removal by value, so it is rebuilt from a list with the skill taken out;
		/// the remaining skills are renumbered, e.g. removing B from [A,B,C] leaves A 0 and C 1.
		/// </summary>
		public void RemoveSkillInQueue(BattleSkillControllerView skill)
		{
			List<BattleSkillControllerView> skillsList = playerSkillQueue.ToList();
			skillsList.Remove(skill);
			UpdateSkillQueueOrderVisuals(skillsList);
			playerSkillQueue = new Queue<BattleSkillControllerView>(skillsList);
			skill.HideSkillQueueOrder();
		}
		
		/// <summary>
		/// The queue must not be empty, since Peek and Dequeue throw on an empty queue; the
		/// remaining skills move up one position.
		/// </summary>
		public void DequeueNextSkill()
		{
			playerSkillQueue.Peek().HideSkillQueueOrder();
			playerSkillQueue.Dequeue();

			List<BattleSkillControllerView> skillsList = playerSkillQueue.ToList();
			
			UpdateSkillQueueOrderVisuals(skillsList);
		}
		
		private int GetOrderInQueue(BattleSkillControllerView skill)
		{
			List<BattleSkillControllerView> skillsList = playerSkillQueue.ToList();
			return skillsList.IndexOf(skill);
		}
		
		private void UpdateSkillQueueOrderVisuals(List<BattleSkillControllerView> skillList)
		{
			for (int i = 0; i < skillList.Count; i++)
			{
				skillList[i].ShowSkillQueueOrder(i);
			}
		}
		
		public void ActivateSupportSkillAfterSkillEffectGone(BattleCritter critter)
		{
			BattleSkillControllerView supportSkillView = leftCritterSkills[2].GetComponent<BattleSkillControllerView>();
		
			if (playerSkillQueue.Count > 0 && playerSkillQueue.Peek() == supportSkillView)
			{
			}
		}	
		#endregion // public api
	}
}
