/*
 * Holds one critter's battle-time state and rules: hit points, fury, status effects, skill choice
 * and charge timing, Animator triggers, and damage, evasion, critical and item-drop rolls. Init
 * builds the skills and roll weights; InitAnimation must follow once critterDisplay is set, since
 * most animation calls read anim. A turn goes from SetNextSkill (IDLE to CHARGING_SKILL) to
 * ActivateNextSkill (ANIMATING_SKILL), whose coroutine raises three waiting flags that TakeDamage
 * on the target, ActivateSkillEffects on the attacker and EndSkill clear.
 * Networking.CorporateSettings picks between a stat-multiplier model and skill formula strings fed
 * to an expression parser. Fast-forwarding skips Animator work and makes idle checks pass.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using zalsario;
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Two instances act on each other's public state: TakeDamage clears the attacker's
	/// isWaitingForApplyDamageCallback and reads its nextSkill, fury, stats and status effects, and
	/// ActivateSkillEffects puts negative effects on the enemy instance.
	/// </summary>
	public class BattleCritter : IBattleCritter
	{

		/// <summary>
		/// Ordinals index otherAnimParamHash, so this order must match the order of names returned
		/// by GetOtherAnimParams for the critter type.
		/// </summary>
		private enum OTHER_ANIM_PARAMS
		{
			IDLE,
			HIT,
			IS_SLUMPING
		}

		/// <summary>
		/// Ordinals index animStateHash, so this order must match the order of state names returned
		/// by GetAnimStates for the critter type.
		/// </summary>
		private enum ANIM_STATES
		{
			IDLE,
			HIT,
			SLUMP,
			KO,
			SKILLBASIC,
			SKILLSECONDARY,
			SKILLSUPPORT
		}
		private string[] skillAnimTriggers;
		private string[] otherAnimParams;
		private string[] animStates;
		/// <summary>
		/// Indexed by nextSkillIndex, which is a position in skills, so the trigger list from
		/// GetSkillAnimTriggers must line up entry for entry with GetSkills for the same type and
		/// experience.
		/// </summary>
		private int[] skillTriggerHash;
		private int[] otherAnimParamHash;
		private int[] animStateHash;

		/// <summary>
		/// Rebuilt by each GetSkillsOfAttackType call: entry n is the position in skills of the
		/// n-th candidate returned, so a random pick among candidates maps back to a trigger hash.
		/// </summary>
		private List<int> tempNextSkillCandidatesIndices;
		private int nextSkillIndex;


		private CritterSkillLookup skillLookup;
		private ICritterTypeLookup critterTypeLookup;

		/// <summary>
		/// Percent weights for choosing BASIC, SECONDARY or SUPPORT; recomputed from
		/// availableSkills and required to sum to 100.
		/// </summary>
		private int probBasic;
		private int probSecondary;
		private int probSupport;

		/// <summary>
		/// Starting weights 40/40/20; a type with no available skill hands its share to another
		/// type in ComputeSkillChanceProbabilities.
		/// </summary>
		private int defProbBasic = 40;
		private int defProbSecondary = 40;
		private int defProbSupport = 20;

		public static Dictionary<string, Color> CritterColors = new Dictionary<string, Color> {
			{"default", Color.white},
			{"firehit", new Color(0.1f, 0.1f, 0.1f, 1f)},
			{"earthhit", new Color(0.54f, 0.27f, 0.07f, 1f)},
			{"waterhit", new Color(0.5f, 0.5f, 1f, 1f)},
			{"windhit", new Color(0.5f, 1f, 0.5f, 1f)},
			{"holyhit", new Color(1f, 1f, 0.5f, 1f)},
			{"darkhit", new Color(0.1f, 0.1f, 0.1f, 1f)},
			{"evade", new Color(0.3f, 0.3f, 1f, 1f)},
		};

		#region battle methods

		public float currentHP { get; set; }

		public float maxHP { get; set; }

		public ICritter critter { get; set; }

		public List<IStatusEffect> statusEffects { get; set; }

		public ICritterSkill[] skills { get; set; }

		public ICritterSkill[] availableSkills { get; set; }

		public GameObject critterDisplay { get; set; }

		public Animator anim { get; set; }

		public ICritterSkill nextSkill { get; set; }

		public CRITTER_BATTLE_STATE battleState { get; set; }

		public float skillChargeTimer { get; set; }
		/// <summary>
		/// Derived on every read from the critter's type and experience, so it follows experience
		/// gained without a stored field.
		/// </summary>
		public int level { get{ return CritterLookup.GetCritterLevel(critter.type, critter.experience);} }
		public bool isFastForwarding { get; set; }
		public Camera camera { get; set; }
		public bool isWinner { get; set; }
		public AnimatorStateInfo animatorStateInfo { get; set; }
		public bool isWaitingForApplyDamageCallback { get; set; }
		public bool isWaitingForApplySkillEffectCallback { get; set; }
		public bool isWaitingForSkillEndCallback { get; set; }
		public int lastItemIdDrop { get; set; }
		public int lastItemDropQty { get; set; }
		public bool needsSkillRefresh { get; set; }
		/// <summary>
		/// Set from outside for minigame battles; TakeDamage uses it in place of an evasion roll
		/// when this is the player's critter.
		/// </summary>
		public bool isEvaded { get; set; }
		/// <summary>
		/// Attacker-side flag read by TakeDamage in minigame battles when the target is not the
		/// player's critter: it forces a hit past evasion and doubles the damage.
		/// </summary>
		public bool isCrit { get; set; }
		public bool isPlayerCritter { get; set; }
		public bool isHitWithCritical { get; set; }
		/// <summary>
		/// Set by TakeDamage when an attack is evaded; it suppresses the hit animation and item
		/// drop and makes the attacker's non-support effects return null. TakeDamage only sets it
		/// true; Init starts it false.
		/// </summary>
		public bool isEvadedAttack { get; set; }
		/// <summary>
		/// Set by TakeDamage when an unevaded attack computes zero or less damage.
		/// </summary>
		public bool isIgnoringAttack { get; set; }
		/// <summary>
		/// Gate for UpdateColor; ResetColor clears it.
		/// </summary>
		public bool colorUpdateNeeded { get; set; }
		public Color damageColor { get; set; }
		public Color gfxColor { get; set; }
		public Color statusColor { get; set; }
		/// <summary>
		/// Ranges 0 to 10; IncreaseFury stops at 10, and formula damage and effect checks
		/// substitute it for FURY.
		/// </summary>
		public int fury { get; set; }
		public bool isAttacking { get; set; }
		public SKILL_ATTACK_TYPE currentSkill { get; set; }
		/// <summary>
		/// One entry per effect slot of the last skill run through ActivateSkillEffects.
		/// </summary>
		public bool[] isMissed { get; set; }
		/// <summary>
		/// Per-effect count of UpdateStatusEffects passes, used only under the formula rules to end
		/// an effect on its third pass.
		/// </summary>
		public Dictionary<SKILL_EFFECT, int> skillEffectCounter { get; set; }
		private IGameSettingsModel gameSettings { get; set; }
		private ITutorial tutorial { get; set; }
		private IBattleManager battleManager { get; set; }

		#region Initialize

		/// <summary>
		/// Resets every per-battle flag and tint, sets HP, then loads skills. A null remainingHP
		/// starts at full HP; otherwise the given value is used as is, with no clamp to maxHP.
		/// Throws from ComputeSkillChanceProbabilities when the critter's skills cannot cover 100%
		/// of the roll weights.
		/// </summary>
		public void Init(ITutorial tutorial, IGameSettingsModel gameSettings, ICritter critter, IBattleManager battleManager, float? remainingHP)
		{
			// Battle changes go to a new Critter filled by CloneCritter, not to the object passed
			// in.
			this.critter = new Critter ();
			this.critter.CloneCritter (critter);
			this.gameSettings = gameSettings;
			this.tutorial = tutorial;
			this.battleManager = battleManager;

			maxHP = this.critter.GetHitPoints ();


			if (!remainingHP.HasValue) {	
				currentHP = maxHP;
			}
			else {
				currentHP = remainingHP.Value;
			}

			statusEffects = new List<IStatusEffect> ();
			// -1 marks that no skill has been picked yet; GetNextSkillAttackOfType sets it.
			nextSkillIndex = -1;
			battleState = CRITTER_BATTLE_STATE.IDLE;
			isWinner = false;
			needsSkillRefresh = false;
			isCrit = false;
			isEvaded = false;
			isPlayerCritter = false;
			isHitWithCritical = false;
			isEvadedAttack = false;
			isIgnoringAttack = false;
			isWaitingForApplyDamageCallback = false;
			isWaitingForApplySkillEffectCallback = false;
			isWaitingForSkillEndCallback = false;
			lastItemIdDrop = -1;
			lastItemDropQty = -1;
			colorUpdateNeeded = false;

			damageColor = Color.white;
			gfxColor = Color.white;
			statusColor = Color.white;
			skillEffectCounter = new Dictionary<SKILL_EFFECT, int>();

			// InitSkills must run after critter is assigned, because it reads the type and
			// experience.
			InitSkills ();
			InitSimulator ();
		}


		#endregion Initialize




		#region Actions

		#region Fury

		/// <summary>
		/// ADDLE blocks fury gain entirely; at 10 the value stays put and only a log line is
		/// written.
		/// </summary>
		public void IncreaseFury()
		{
			if (HasStatusEffect (SKILL_EFFECT.ADDLE)) {
				return;
			}

			if (fury >= 10) {
				Debug.Log(critter.name +" FURY IS AT MAX!");
			}
			else {
				fury++;
			}
		}

		public void ResetFury()
		{
			fury = 0;
		}

		#endregion Fury

		#region Initialize Simulator

		void InitSimulator() {
		}

		#endregion Initialize Simulator
		#region Skills

		/// <summary>
		/// availableSkills starts as the same array as skills;
		/// RefreshAvailableSkillsByStatusEffects later replaces it with a filtered array, while
		/// skill picking keeps reading skills.
		/// </summary>
		void InitSkills ()
		{
			skillLookup = new CritterSkillLookup();
			critterTypeLookup = CritterLookup.CritterReference (critter.type);
			skills = skillLookup.GetSkills(critter.type, critter.experience);
			availableSkills = skills;

			ComputeSkillChanceProbabilities ();
			InitSkillAnimations ();
		}

		/// <summary>
		/// Starts from 40/40/20 and moves the weight of each type with no available skill to the
		/// first surviving type, checking BASIC, SECONDARY and SUPPORT in turn. Example: no BASIC
		/// skills gives 0/80/20; no BASIC and no SECONDARY gives 0/0/100; only BASIC gives 100/0/0.
		/// A critter with no available skills ends at 0/0/0 and throws.
		/// </summary>
		void ComputeSkillChanceProbabilities ()
		{
			probBasic = defProbBasic;
			probSecondary = defProbSecondary;
			probSupport = defProbSupport;

			if (GetNumAvailableSkillsOfAttackType(SKILL_ATTACK_TYPE.BASIC) == 0) {
				Debug.Log("no basic skills available for critter name: " + critter.name);
				if (probSecondary > 0) {
					probSecondary += probBasic;
				}
				else if (probSupport > 0) {
					probSupport += probBasic;
				}

				probBasic = 0;
			}

			if (GetNumAvailableSkillsOfAttackType(SKILL_ATTACK_TYPE.SECONDARY) == 0) {
				if (probBasic > 0) {
					probBasic += probSecondary;
				}
				else if (probSupport > 0) {
					probSupport += probSecondary;
				}
				probSecondary = 0;
			}

			if (GetNumAvailableSkillsOfAttackType(SKILL_ATTACK_TYPE.SUPPORT) == 0) {
				if (probBasic > 0) {
					probBasic += probSupport;
				}
				else if (probSecondary > 0) {
					probSecondary += probSupport;
				}
				probSupport = 0;
			}

			// CHECK FOR SKILL CHOICES
			if(probBasic + probSecondary + probSupport != 100) {
				// Any total other than 100 stops initialisation, because GetNextSkillAttackType
				// splits a roll of 0 up to the total by these weights.
				throw new UnityException ("Skill assignment error: skill probabilitiesdo not equal 100%, please check available skills and skill type chances");
			}

		}

		/// <summary>
		/// Converts the type's trigger, parameter and state names to Animator hashes once, so later
		/// SetTrigger calls and state comparisons use ints.
		/// </summary>
		void InitSkillAnimations() {
			string type = critter.type;
			skillAnimTriggers = skillLookup.GetSkillAnimTriggers(type, critter.experience);
			otherAnimParams = skillLookup.GetOtherAnimParams(type);
			animStates = skillLookup.GetAnimStates(type);

			skillTriggerHash = new int[skillAnimTriggers.Length];
			otherAnimParamHash = new int[otherAnimParams.Length];
			animStateHash = new int[animStates.Length];

			for (int i = 0; i < skillTriggerHash.Length; i++) {
				skillTriggerHash[i] = Animator.StringToHash(skillAnimTriggers[i]);
			}

			for (int i = 0; i < otherAnimParamHash.Length; i++) {
				otherAnimParamHash[i] = Animator.StringToHash(otherAnimParams[i]);
			}

			for (int i = 0; i < animStateHash.Length; i++) {
				// State names get the Base Layer prefix because the idle and slump checks compare
				// against nameHash from layer 0, which is the hash of the full state path.
				animStateHash[i] = Animator.StringToHash("Base Layer." + animStates[i]);
			}
		}

		/// <summary>
		/// Counts in availableSkills, not skills, so effect-driven filtering changes the weights.
		/// </summary>
		int GetNumAvailableSkillsOfAttackType(SKILL_ATTACK_TYPE attackType) {
			int count = 0;
			for(int i=0; i<availableSkills.Length; i++) {
				if(availableSkills[i].attackType == attackType) {
					count++;
				}
			}
			return count;
		}

		#endregion Skills

		#endregion Actions




		#region Animation

		/// <summary>
		/// Requires critterDisplay to be set; the Animator comes from it, and the fade-in coroutine
		/// runs on the first MonoBehaviour found on the same object.
		/// </summary>
		public void InitAnimation() {
			anim = critterDisplay.GetComponent<Animator> ();
			MonoBehaviour monoBehavior = critterDisplay.GetComponent<MonoBehaviour>();

			// Without a MonoBehaviour the coroutine is not started, so the display is not hidden
			// while the Animator starts.
			if(monoBehavior != null)
				monoBehavior.StartCoroutine( WaitForAnimationStart());
		}

		/// <summary>
		/// Hides the display with a fully transparent tint, polls layer 0 at each frame end until
		/// its state reports a positive length, then restores white, so the critter appears only
		/// once animation is playing.
		/// </summary>
		IEnumerator WaitForAnimationStart() {
			UpdateStateInfo ();

			Utilities.ChangeGameObjectColor (critterDisplay, new Color(0,0,0,0));   
			while (animatorStateInfo.length <= 0) {
				UpdateStateInfo ();
				yield return new WaitForEndOfFrame ();
			}
			Utilities.ChangeGameObjectColor (critterDisplay, new Color(1.0F,1.0F,1.0F,1.0f));
		}

		public void UpdateStateInfo() {
			animatorStateInfo = anim.GetCurrentAnimatorStateInfo (0);
		}

		#endregion Animation




		#region Next Skill

		/// <summary>
		/// Only a critter that is both in the idle animation and in the IDLE state picks; otherwise
		/// the call does nothing. Example: chargeTime 100 and agi 200 give 100 * 0.5 = 50, a roll
		/// of 5 gives 50 * 0.95 = 47.5, which is above the floor of 25.
		/// </summary>
		public void SetNextSkill(IBattleCritter enemy) {
			if (IsInIdleAnimation () && battleState == CRITTER_BATTLE_STATE.IDLE) {
				nextSkill = GetNextSkillAttackOfType(GetNextSkillAttackType ());
				// The agility factor 200 / (agi + 200) falls as agi rises and is held at 0.05,
				// which it reaches at agi 3800.
				skillChargeTimer = nextSkill.chargeTime * Mathf.Max((200f/(critter.stats.agi+200f)), 0.05f);
				// Integer Random.Range excludes 10, so the multiplier runs from 0.91 to 1.10.
				skillChargeTimer *= (1- Random.Range(-10,10)/100f);
				skillChargeTimer = Mathf.Max(25f, skillChargeTimer);
				battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
			}
		}

		/// <summary>
		/// Variant where the caller chooses the attack type. Standalone battles charge for a fixed
		/// 1 and may also start from the slump animation; other battles use the same
		/// agility-scaled, jittered and floored timer as the other overload.
		/// </summary>
		public void SetNextSkill(IBattleCritter enemy, SKILL_ATTACK_TYPE attacktype, IBattleConfig battleConfig) {
			Debug.Log("isinidleanimation: " + IsInIdleAnimation()+" battleState: " +battleState);
			if (IsInIdleAnimation () && battleState == CRITTER_BATTLE_STATE.IDLE) {
				nextSkill = GetNextSkillAttackOfType(attacktype);
				battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
				if (battleConfig.battleType == BATTLE_TYPE.STANDALONE) {
					skillChargeTimer = 1f;
				}
				else {
					skillChargeTimer = nextSkill.chargeTime * Mathf.Max((200f/(critter.stats.agi+200f)), 0.05f);
					skillChargeTimer *= (1- Random.Range(-10,10)/100f);
					skillChargeTimer = Mathf.Max(25f, skillChargeTimer);
				}
			} else if (battleConfig.battleType == BATTLE_TYPE.STANDALONE && IsInStandbyAnimation () && battleState == CRITTER_BATTLE_STATE.IDLE) {
				nextSkill = GetNextSkillAttackOfType(attacktype);
				battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
				if (battleConfig.battleType == BATTLE_TYPE.STANDALONE) {
					skillChargeTimer = 1f;
				}
				else {
					skillChargeTimer = nextSkill.chargeTime * Mathf.Max((200f/(critter.stats.agi+200f)), 0.05f);
					skillChargeTimer *= (1- Random.Range(-10,10)/100f);
					skillChargeTimer = Mathf.Max(25f, skillChargeTimer);
				}
			}
		}

		public void ForceNextSkill(IBattleCritter enemy, SKILL_ATTACK_TYPE attacktype, IBattleConfig battleConfig) {
		}

		/// <summary>
		/// Float Random.Range includes both ends, giving a factor from 0.9 to 1.1.
		/// </summary>
		public float RandomReductionFactor() {
			return (1 - Random.Range (-10f, 10f) / 100f);
		}

		/// <summary>
		/// Rolls an integer from 0 up to but excluding the total and walks the weights. Example
		/// with 40/40/20: 0-39 BASIC, 40-79 SECONDARY, 80-99 SUPPORT.
		/// </summary>
		SKILL_ATTACK_TYPE GetNextSkillAttackType() {
			int rollNum = UnityEngine.Random.Range (0, probBasic+probSecondary+probSupport);
			if (rollNum < probBasic) {
				return SKILL_ATTACK_TYPE.BASIC;
			} else if (rollNum < probSecondary+probBasic) {
				return SKILL_ATTACK_TYPE.SECONDARY;
			} else {
				return SKILL_ATTACK_TYPE.SUPPORT;
			}
		}

		/// <summary>
		/// Picks uniformly among the skills of the type from the full skills array, records the
		/// pick's position for the trigger lookup, and returns a new CritterSkill filled by
		/// CloneCritterSkill rather than the entry in skills.
		/// </summary>
		ICritterSkill GetNextSkillAttackOfType(SKILL_ATTACK_TYPE attackType) {
			List<ICritterSkill> skillsOfType = GetSkillsOfAttackType (attackType);
			int randomIndex = UnityEngine.Random.Range (0, skillsOfType.Count);

			// Reads tempNextSkillCandidatesIndices right after GetSkillsOfAttackType rebuilt it,
			// so the index matches this candidate list.
			nextSkillIndex = tempNextSkillCandidatesIndices [randomIndex];
			ICritterSkill nextSkill = new CritterSkill ();
			nextSkill.CloneCritterSkill (skillsOfType [randomIndex]);
			return nextSkill;
		}


		List<ICritterSkill> GetSkillsOfAttackType(SKILL_ATTACK_TYPE attackType) {
			tempNextSkillCandidatesIndices = new List<int> ();
			List<ICritterSkill> skillsOfType = new List<ICritterSkill> ();

			for(int i=0; i<skills.Length; i++) {
				if(skills[i].attackType == attackType) {
					skillsOfType.Add (skills[i]);
					tempNextSkillCandidatesIndices.Add(i);
				}
			}
			return skillsOfType;
		}
		#endregion Next Skill




		#region State

		#region Read Only Status Check

		public bool IsInStandbyAnimation() {
			return (IsInIdleAnimation() || IsInSlumpingAnimation());
		}

		/// <summary>
		/// Fast-forward reports not slumping, pairing with IsInIdleAnimation reporting idle, so a
		/// fast-forwarded critter counts as idle for skill selection.
		/// </summary>
		public bool IsInSlumpingAnimation() {
			if (isFastForwarding) {
				return false;
			}   
			else {
				return (animatorStateInfo.nameHash == animStateHash[(int)ANIM_STATES.SLUMP]); 
			}
		}

		/// <summary>
		/// Returns true when fast-forwarding so SetNextSkill can proceed without any Animator
		/// state.
		/// </summary>
		public bool IsInIdleAnimation() {
			if (isFastForwarding) {
				return true;
			}
			else {
				return (animatorStateInfo.nameHash == animStateHash[(int)ANIM_STATES.IDLE]);
			}
		}

		public bool IsActivatingSkill() {
			return (battleState == CRITTER_BATTLE_STATE.ACTIVATING_SKILL);
		}

		public bool IsChargingSkill() {
			return (battleState == CRITTER_BATTLE_STATE.CHARGING_SKILL);
		}

		public bool IsAnimatingSkill() {
			return (battleState == CRITTER_BATTLE_STATE.ANIMATING_SKILL);
		}

		public bool IsSkillActivationPaused() {
			return (battleState == CRITTER_BATTLE_STATE.WAITING_ENEMY_SKILL);
		}

		#endregion Read Only Status Check




		#region State Setters

		/// <summary>
		/// Moves to WAITING_ENEMY_SKILL; UnpauseSkillActivation always returns to CHARGING_SKILL,
		/// whatever state came before the pause.
		/// </summary>
		public void PauseSkillActivation() {
			battleState = CRITTER_BATTLE_STATE.WAITING_ENEMY_SKILL;
		}

		public void UnpauseSkillActivation() {
			battleState = CRITTER_BATTLE_STATE.CHARGING_SKILL;
		}

		/// <summary>
		/// Resets skillChargeTimer to the skill's base chargeTime, then, unless stunned or asleep,
		/// enters ANIMATING_SKILL and fires the trigger at nextSkillIndex. A stunned or sleeping
		/// critter only gets an idle trigger and keeps its battleState.
		/// </summary>
		public void ActivateNextSkill() {
			skillChargeTimer = nextSkill.chargeTime;

			if (HasStatusEffect (SKILL_EFFECT.STUN) || HasStatusEffect (SKILL_EFFECT.SLEEP)) {
				anim.SetTrigger(otherAnimParamHash[(int)OTHER_ANIM_PARAMS.IDLE]);
				return;
			}

			Debug.Log("critter " + critter.type + " activating next skill: " +nextSkill.attackType);

			battleState = CRITTER_BATTLE_STATE.ANIMATING_SKILL;
			
			if(!isFastForwarding) {
				MonoBehaviour monoBehavior = critterDisplay.GetComponent<MonoBehaviour>();
				if(monoBehavior != null){
					// The coroutine starts before the trigger; it waits until the Animator leaves
					// idle and then raises the three waiting flags. When fast-forwarding none of
					// this runs, so the flags keep their values.
					monoBehavior.StartCoroutine(WaitForAnimationChange());
					anim.SetTrigger(skillTriggerHash[nextSkillIndex]);
				}
				else{
					// A missing MonoBehaviour is treated as a setup error and throws.
					throw new UnityException ("Cannot find monobehavior for critter type: " + critter.type + ". Please don't forget to add the CritterGOView script to the critter's gameobject");
				}
			}	

			// For this critter type the battle camera depth is raised during the skill and set
			// back to 0 in EndSkill; camera must be assigned for it.
			if(critter.type.Equals ("Nunoo")){
				camera.depth = 5f;
			}

		}


		/// <summary>
		/// Picks and plays a random skill of the given type at once, with no charging; does nothing
		/// when stunned, asleep, fast-forwarding or when critterDisplay is inactive.
		/// </summary>
		public void ActivateSkill(SKILL_ATTACK_TYPE skillType) {
			if (HasStatusEffect (SKILL_EFFECT.STUN) || HasStatusEffect (SKILL_EFFECT.SLEEP)) {
				return;
			}

			if (!isFastForwarding && critterDisplay.activeSelf) {
				MonoBehaviour monoBehavior = critterDisplay.GetComponent<MonoBehaviour>();
				battleState = CRITTER_BATTLE_STATE.ANIMATING_SKILL;
				if(monoBehavior != null){
					monoBehavior.StartCoroutine(WaitForAnimationChange());
					nextSkill = GetNextSkillAttackOfType(skillType);
					anim.SetTrigger(skillTriggerHash[nextSkillIndex]);
				}
				else{
					throw new UnityException ("Cannot find monobehavior for critter type: " + critter.type + ". Please don't forget to add the CritterGOView script to the critter's gameobject");
				}
			}
		}

		/// <summary>
		/// Polls once per frame while the Animator is still idle; once the skill state begins, the
		/// damage, effect and end flags are set together.
		/// </summary>
		IEnumerator WaitForAnimationChange() {
			while (IsInIdleAnimation()) {
				yield return null;
			}
			isWaitingForApplyDamageCallback = true;
			isWaitingForApplySkillEffectCallback = true;
			isWaitingForSkillEndCallback = true;
		}

		/// <summary>
		/// Clears the end flag and nextSkill before returning to idle, so nextSkill must not be
		/// read after this.
		/// </summary>
		public void EndSkill() {
			isWaitingForSkillEndCallback = false;
			nextSkill = null;
			DoIdle ();
			if(critter.type.Equals ("Nunoo")){
				camera.depth = 0f;
			}
		}

		/// <summary>
		/// KOED state; the display is hidden unless fast-forwarding.
		/// </summary>
		public void DoKO() {
			battleState = CRITTER_BATTLE_STATE.KOED;
			if (!isFastForwarding) {
				critterDisplay.SetActive(false);
			}
		}

		/// <summary>
		/// Always sets the IDLE state; the visual becomes a slump instead of idle while stunned or
		/// asleep.
		/// </summary>
		public void DoIdle() {
            battleState = CRITTER_BATTLE_STATE.IDLE;

            if (!isFastForwarding)
            {
                if (HasStatusEffect(SKILL_EFFECT.STUN) || HasStatusEffect(SKILL_EFFECT.SLEEP))
                {
                    DoSlump();
                }
                else
                {
                    anim.SetTrigger(otherAnimParamHash[(int)OTHER_ANIM_PARAMS.IDLE]);
                }
            }
        }

		/// <summary>
		/// Makes ResetAnimation act on its first call only, for this instance's lifetime; Init does
		/// not reset it.
		/// </summary>
		bool callOnce = false;
		public void ResetAnimation()
		{
			if (!callOnce) {
				anim.SetBool (otherAnimParamHash [(int)OTHER_ANIM_PARAMS.IS_SLUMPING], false);
				anim.SetTrigger (otherAnimParamHash [(int)OTHER_ANIM_PARAMS.IDLE]);
				callOnce = true;
			}
		}

		/// <summary>
		/// Plays the hit trigger only for an unevaded hit and only once the layer-0 state has a
		/// positive length, so a hit before the Animator starts shows nothing.
		/// </summary>
		public void DoHit() {
			if (!isFastForwarding && !isEvadedAttack) {
				if(anim.GetCurrentAnimatorStateInfo(0).length > 0f)
					anim.SetTrigger(otherAnimParamHash[(int)OTHER_ANIM_PARAMS.HIT]);
			}
		}

		public void DoSlump() {
			if (!isFastForwarding) {
				anim.SetBool (otherAnimParamHash [(int)OTHER_ANIM_PARAMS.IS_SLUMPING], true);
			}
		}

		public bool IsKOed() {
			return (battleState == CRITTER_BATTLE_STATE.KOED);
		}

		#endregion State Setters


		#endregion State




		#region Battle Attack/Defense Sequence

		/// <summary>
		/// No clamp, so HP can go below zero.
		/// </summary>
		public void DecreaseHP(float amount) {
			currentHP -= amount;
		}

		/// <summary>
		/// Heals up to maxHP. Example: currentHP 90, amount 20, maxHP 100 gives 100.
		/// </summary>
		public void IncreaseHP(float amount) {
			float actualAmount = Mathf.Min(currentHP + amount, maxHP);	
			currentHP = actualAmount;
		}

		/// <summary>
		/// Resolves the enemy's nextSkill against this critter and returns the rounded damage.
		/// Order: evasion or damage calculation, attacker WEAKEN and BERSERK scaling, critical
		/// doubling, hit animation and item drop, rounding, then HP loss by battle type and
		/// tutorial state. Example: 10 raw, WEAKEN gives 5, BERSERK gives 6.5, a critical gives 13.
		/// </summary>
		public float TakeDamage(IBattleCritter enemy, IBattleConfig battleConfig)
		{
			// Clearing the attacker's flag here marks its damage step as handled.
			enemy.isWaitingForApplyDamageCallback = false;
			ICritterSkill skill = enemy.nextSkill;
			float damage = 0;

			// Minigame battles: the player's critter uses isEvaded set by the minigame, while the
			// opponent rolls evasion but cannot evade when the attacker's isCrit is set.
			if(battleConfig.BattleUsesMinigame()) {
                if (isPlayerCritter) {
					if (!isEvaded)
					{	damage += ComputeEvadeableRunningDamage(enemy, battleConfig);
					}
					else
					{	isEvadedAttack = true;
						EvasionSimulatorCheck();
					}
				} else {
					if (!CheckEvasion (enemy, battleConfig) || enemy.isCrit)
					{	damage += ComputeEvadeableRunningDamage(enemy, battleConfig);
					}
					else
					{	isEvadedAttack = true;
						EvasionSimulatorCheck();
					}
				}
			}
			else {
				if (!CheckEvasion (enemy, battleConfig))
				{	damage += ComputeEvadeableRunningDamage(enemy, battleConfig);
				}
				else
				{	isEvadedAttack = true;
					EvasionSimulatorCheck();
				}
			}

			// An unevaded hit that computes to zero or less is marked as ignored rather than
			// evaded.
			if(damage <= 0 && !isEvadedAttack) {
				isIgnoringAttack = true;
			}

			if (enemy.HasStatusEffect (SKILL_EFFECT.WEAKEN)) {
				damage = damage * 0.5f;
			}

			if (enemy.HasStatusEffect (SKILL_EFFECT.BERSERK)) {
				damage = damage * 1.3f;
			}
            
            // The critical roll belongs to the attacker; in minigame battles the player's critter
            // still rolls, while the opponent uses the attacker's isCrit flag. This roll is
            // separate from the critical roll made inside formula damage.
            if(battleConfig.BattleUsesMinigame()) {
                if (isPlayerCritter) {
                    if (enemy.CheckCritChance(battleConfig))
                    {
                        damage *= 2;
                        isHitWithCritical = true;
                        CriticalSimulatorCheck();
                    }
                } else {
                    if (enemy.isCrit)
                    {
                        damage *= 2;
                        isHitWithCritical = true;
                        CriticalSimulatorCheck();
                    }
                }
            } else {
                if (enemy.CheckCritChance(battleConfig))
				{
					damage *= 2;
					isHitWithCritical = true;
					CriticalSimulatorCheck();
				}
            }


			// Drops come only from a non-player critter hit by a damaging skill while animation is
			// running.
			if (!isFastForwarding && !isEvadedAttack && skill.damageBase > 0) {
				DoHit ();
				if (!isPlayerCritter && battleConfig.hasDroppableItems && CheckItemDrop(battleConfig)) {
					// Each droppableItems entry is {itemId, remaining count}; a drop decrements
					// the count and rolls a quantity from 1 to the count before decrement, since
					// integer Random.Range excludes its upper bound. Example: count 3 gives 1 to 3
					// items and leaves 2.
					int randomItemIndex = UnityEngine.Random.Range (0, battleConfig.rewards.droppableItems.Length);
					int itemId = battleConfig.rewards.droppableItems [randomItemIndex] [0];
					int maxItemDropCount = battleConfig.rewards.droppableItems [randomItemIndex] [1];
					if (maxItemDropCount > 0) {
						battleConfig.rewards.droppableItems [randomItemIndex] [1] -= 1;							
						int itemDropCount = UnityEngine.Random.Range (1, maxItemDropCount + 1);
						Debug.Log ("critter drops item id " + itemId + " with maximum drop count of " + maxItemDropCount);
						lastItemIdDrop = itemId;
						lastItemDropQty = itemDropCount;
					}
				}
			}

			AttackTurnSimulatorCheck ();
			// Rounded before HP changes and before the value is returned.
			damage = Mathf.Round (damage);
			AttackTypeDamageSimulatorCheck (skill,damage);

			// Standalone battles skip HP loss when infiniteHP is set. During the unfinished
			// MAIN_STYLE_1 tutorial, BASIC hits take half the damage and SECONDARY hits take half
			// of maxHP whatever the damage, so with maxHP 100 two secondary hits reach 0; other
			// types take nothing.
			if (battleConfig.battleType == BATTLE_TYPE.STANDALONE) {
				if (!StandaloneBattleManager.infiniteHP) {
					currentHP -= damage;
				}
			}
			else if(gameSettings.isTutorialFinished) {
				currentHP -= damage;
			} else {
				if(Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1) {
					if(skill.attackType == SKILL_ATTACK_TYPE.BASIC) {
						currentHP -= (damage / 2);
					}
					else if(skill.attackType == SKILL_ATTACK_TYPE.SECONDARY) {
						currentHP -= (maxHP / 2);
					}				
				} else {
					currentHP -= damage;
				}
			}

			return damage;
		}

		void AttackTypeDamageSimulatorCheck (ICritterSkill enemySkill, float damage)
		{
		}
		void AttackTurnSimulatorCheck()
		{

		}

		void EvasionSimulatorCheck()
        {
	
		}

		void CriticalSimulatorCheck()
        {

		}

		/// <summary>
		/// Raw damage from the enemy's nextSkill before TakeDamage applies status scaling and
		/// criticals. PHYSICAL uses str and armor, MAGICAL uses intel and protection, and any other
		/// damage type starts at 0. Default rules use a multiplier formula; the two formula
		/// corporate settings fill in and evaluate the skill's formula string.
		/// </summary>
		float ComputeEvadeableRunningDamage(IBattleCritter enemy, IBattleConfig battleConfig) {
			ICritterSkill skill = enemy.nextSkill;
			float damage = 0;
			if (skill.damageType == SKILL_DAMAGE_TYPE.PHYSICAL) {

				float defReductionRate = 0;
				float enemyDefReductionRate = 0;

				// Formula rules: each rate starts from armor raised 20% by STONESKIN, is cut 20%
				// by CRACK only when STONESKIN set it, and falls back to plain armor while still
				// zero. Example: armor 10 with both gives 9.6; CRACK alone gives 10.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {

					if (HasStatusEffect (SKILL_EFFECT.STONESKIN)) {
						defReductionRate = critter.stats.armor * 1.2F;
					}
					if (HasStatusEffect (SKILL_EFFECT.CRACK)) {
						defReductionRate *= 0.8f;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.STONESKIN)) {
						enemyDefReductionRate = enemy.critter.stats.armor * 1.2F;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.CRACK)) {
						enemyDefReductionRate *= 0.8f;
					}
					if (defReductionRate <= 0) {
						defReductionRate = critter.stats.armor;
					}
					if (enemyDefReductionRate <= 0) {
						enemyDefReductionRate = enemy.critter.stats.armor;
					}
				} else {
					// Default rules: armor is read as a percentage, STONESKIN adds 0.5 and CRACK
					// takes 0.5 away. Example: armor 20 gives 0.2, or 0.7 with STONESKIN.
					if (HasStatusEffect (SKILL_EFFECT.STONESKIN)) {
						defReductionRate = critter.stats.armor/100f+0.5f;
					} else {
						defReductionRate = critter.stats.armor/100f;
					}
					if (HasStatusEffect (SKILL_EFFECT.CRACK)) {
						defReductionRate -= 0.5f;
					}
				}

				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX &&
				    Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					// Example: damageBase 2, power 10 and str 5 give 25; a 0.2 rate gives 20; an
					// elemental 1.3 gives 26; a roll of -5 gives 24.7. The integer jitter runs
					// from -10% to +9%.
					damage = (skill.damageBase * enemy.critter.stats.power + enemy.critter.stats.str) * (1F - defReductionRate) * GetElementalDamageModifier (skill.element);
					damage += (damage * (UnityEngine.Random.Range (-10, 10) / 100F));
				}
				else {


					int atk = 0;
					float spd = enemy.critter.GetReducedAgi();
                    if (enemy.HasStatusEffect (SKILL_EFFECT.ALERT)) {
                        spd *= 1.2f;
                    }

					if (enemy.HasStatusEffect (SKILL_EFFECT.WEAKEN)) {
						// WEAKEN sets atk to 80% of reduced str and BERSERK adds 120% on top, so
						// both give about twice str and BERSERK alone 1.2 times; with neither, atk
						// stays 0 and falls back to plain reduced str.
						atk = Mathf.FloorToInt(enemy.critter.GetReducedStr () * 0.8F);
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.BERSERK)) {
						atk = Mathf.FloorToInt(atk + enemy.critter.GetReducedStr () * 1.20F);
					} 
					if (atk <= 0) {
						atk = enemy.critter.GetReducedStr ();
					}
					// This separate critical roll puts 1.5 times atk into the formula and sets
					// isHitWithCritical.
					if((enemy.CheckCritChance(battleConfig))) {
						isHitWithCritical = true;

						StringBuilder NPCFormula = new StringBuilder(skill.formula);
						// Tokens are replaced in the order ATK, EDEF, FURY, PROT, DEF, SPD; EDEF
						// goes before DEF so DEF cannot split it, and EDEF becomes 0. PROT is the
						// attacker's raw protection, DEF the attacker's adjusted armor and SPD its
						// reduced agi, raised 20% by ALERT. Invariant culture keeps a dot as the
						// decimal mark for the parser.
						string parsedNPCFormula = NPCFormula.Replace("ATK", (atk*1.5f).ToString(CultureInfo.InvariantCulture)).Replace ("EDEF","0").Replace("FURY",enemy.fury.ToString()).ToString().Replace("PROT",enemy.critter.stats.protection.ToString(CultureInfo.InvariantCulture)).Replace("DEF",enemyDefReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("SPD",spd.ToString(CultureInfo.InvariantCulture));
						damage = (float)B83.ExpressionParser.ExpressionParser.Eval(parsedNPCFormula);

					}
					else {
						StringBuilder NPCFormula = new StringBuilder(skill.formula);
						string parsedNPCFormula = NPCFormula.Replace("ATK", atk.ToString()).Replace ("EDEF","0").Replace("FURY",enemy.fury.ToString()).ToString().Replace("PROT",enemy.critter.stats.protection.ToString(CultureInfo.InvariantCulture)).Replace("DEF",enemyDefReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("SPD",spd.ToString(CultureInfo.InvariantCulture));
						damage = (float)B83.ExpressionParser.ExpressionParser.Eval(parsedNPCFormula);

					}
				}



			} else if (skill.damageType == SKILL_DAMAGE_TYPE.MAGICAL) {

				float defReductionRate = 0;
				float enemyDefReductionRate = 0;
				float enemyShieldReductionRate = 0;

				// Formula rules for magic: PROT comes from the attacker's protection and DEF from
				// its armor, raised 20% by BLESSING or STONESKIN, lowered 20% by CRACK, and reset
				// to the plain stat when not positive, so CRACK alone gives the plain stat.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if (HasStatusEffect (SKILL_EFFECT.BLESSING)) {
						defReductionRate = critter.stats.protection + critter.stats.protection * 0.2F;
					}
					if (HasStatusEffect (SKILL_EFFECT.CRACK)) {
						defReductionRate -= critter.stats.protection * 0.2f;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.BLESSING)) {
						enemyDefReductionRate = enemy.critter.stats.protection + enemy.critter.stats.protection * 0.2F;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.CRACK)) {
						enemyDefReductionRate -= enemy.critter.stats.protection * 0.2f;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.STONESKIN)) {
						enemyShieldReductionRate = enemy.critter.stats.armor + enemy.critter.stats.armor * 0.2F;
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.CRACK)) {
						enemyShieldReductionRate -= enemy.critter.stats.armor * 0.2f;
					}
					if (defReductionRate <= 0) {
						defReductionRate = critter.stats.protection;
					}
					if (enemyDefReductionRate <= 0) {
						enemyDefReductionRate = enemy.critter.stats.protection;
					}
					if (enemyShieldReductionRate <= 0) {
						enemyShieldReductionRate = enemy.critter.stats.armor;
					}
				} else {
					// Default magic rules: protection as a percentage, plus 0.5 with BLESSING,
					// minus 0.5 with ADDLE.
					if (HasStatusEffect (SKILL_EFFECT.BLESSING)) {
						defReductionRate = critter.stats.protection/100f+0.5f;
					} else {
						defReductionRate = critter.stats.protection/100f;
					}
					if (HasStatusEffect (SKILL_EFFECT.ADDLE)) {
						defReductionRate -= 0.5f;
					}
				}
				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX &&
					Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					// Same shape as physical damage with intel in place of str and the same
					// jitter.
					damage = (skill.damageBase * enemy.critter.stats.power + enemy.critter.stats.intel) * (1F - defReductionRate) * GetElementalDamageModifier (skill.element);
					damage += (damage * (UnityEngine.Random.Range (-10, 10) / 100F));
				}
				else {
					int atk = 0;
					float spd = enemy.critter.GetReducedAgi();
                    if (enemy.HasStatusEffect (SKILL_EFFECT.ALERT)) {
                        spd += enemy.critter.GetReducedAgi() * 0.2F;
                    }

					if (enemy.HasStatusEffect (SKILL_EFFECT.WEAKEN)) {
						// Same atk rules as the physical branch, written as subtracting or adding
						// 20% of str.
						atk = Mathf.FloorToInt(enemy.critter.GetReducedStr () - enemy.critter.GetReducedStr() * 0.20F);
					}
					if (enemy.HasStatusEffect (SKILL_EFFECT.BERSERK)) {
						atk = Mathf.FloorToInt(atk + enemy.critter.GetReducedStr () + enemy.critter.GetReducedStr() * 0.20F);
					} 
					if (atk <= 0) {
						atk = enemy.critter.GetReducedStr ();
					}
					if((enemy.CheckCritChance(battleConfig))) {
						isHitWithCritical = true;

						StringBuilder NPCFormula = new StringBuilder(skill.formula);
						// Here PROT carries the adjusted protection rate and DEF the adjusted
						// armor, unlike the physical branch.
						string parsedNPCFormula = NPCFormula.Replace("ATK", (atk*1.5f).ToString(CultureInfo.InvariantCulture)).Replace ("EDEF","0").Replace("FURY",enemy.fury.ToString()).ToString().Replace("PROT",enemyDefReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("DEF", enemyShieldReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("SPD",spd.ToString(CultureInfo.InvariantCulture));
						damage = (float)B83.ExpressionParser.ExpressionParser.Eval(parsedNPCFormula);

					}
					else {
						StringBuilder NPCFormula = new StringBuilder(skill.formula);
						string parsedNPCFormula = NPCFormula.Replace("ATK", atk.ToString()).Replace ("EDEF","0").Replace("FURY",enemy.fury.ToString()).ToString().Replace("PROT",enemyDefReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("DEF", enemyShieldReductionRate.ToString(CultureInfo.InvariantCulture)).Replace("SPD",spd.ToString(CultureInfo.InvariantCulture));
						damage = (float)B83.ExpressionParser.ExpressionParser.Eval(parsedNPCFormula);

					}
				}
			}
			// Only for the first formula setting: non-support damage at or below 0 becomes 1, the
			// elemental bonus is added as a fraction, then this critter's flat reduction for the
			// damage type is subtracted. Example: 20 with a 0.5 bonus gives 30, minus a reduction
			// of 4 gives 26.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				if (damage <= 0 && skill.attackType != SKILL_ATTACK_TYPE.SUPPORT) {
					damage = 1;
				}
				damage 	+= damage * GetElementalDamageModifier (skill.element);
				damage 	-= critter.GetDamageReduction (skill.damageType);		
			}
			return damage;
		}


		/// <summary>
		/// True when this critter dodges. Checks run in order: the unfinished MAIN_STYLE_1 tutorial
		/// blocks evasion, standalone battles read a scripted sequence, stun, sleep or illness 5
		/// block it, and otherwise a 0-100 roll at or under evasion succeeds, ALERT adding 50
		/// points. Example: evasion 15 with ALERT succeeds on rolls up to 65.
		/// </summary>
		public bool CheckEvasion(IBattleCritter enemy, IBattleConfig battleConfig) {
			if(!gameSettings.isTutorialFinished && Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1) {
				return false;
			}

			if (battleConfig.battleType == BATTLE_TYPE.STANDALONE) {
				// Reads the entry for the skill before currentSkillIndex, wrapping: index 0 with 4
				// skills gives (0 - 1 + 4) % 4 = 3.
				int skillCount = StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
				return StandaloneBattleManager.evadeSequences [StandaloneBattleManager.currentBattleIndex] [(StandaloneBattleManager.currentSkillIndex - 1 + skillCount)%skillCount];
			}

			if (HasStatusEffect (SKILL_EFFECT.STUN) || HasStatusEffect (SKILL_EFFECT.SLEEP) || critter.illness == 5) {
				return false;
			}


			float randomNum = Random.Range (0f, 100f);
			float evasion = critter.stats.evasion;

            if (HasStatusEffect (SKILL_EFFECT.ALERT)) {
                if (randomNum <= evasion + 50) {
                    return true;
                }
            } else {
                if (randomNum <= evasion) {
                    return true;
                }
            }

			return false;
		}

		/// <summary>
		/// Called on the attacker, so its own criticalChance, FEROCITY and illness decide. Tutorial
		/// and standalone handling match CheckEvasion, and illness 6 blocks criticals. The roll
		/// runs 1 to 100 inclusive; FEROCITY scales the chance by 1.25, so 20 becomes 25.
		/// </summary>
		public bool CheckCritChance(IBattleConfig battleConfig) {
			if(!gameSettings.isTutorialFinished && Tutorial.TutorialStyleMain == TUTORIAL_STYLE_MAIN.MAIN_STYLE_1) {
				return false;
			}

			if (battleConfig.battleType == BATTLE_TYPE.STANDALONE) {
				int skillCount = StandaloneBattleManager.skillSequences[StandaloneBattleManager.currentBattleIndex].Count;
				return StandaloneBattleManager.critSequences [StandaloneBattleManager.currentBattleIndex] [(StandaloneBattleManager.currentSkillIndex - 1 + skillCount)%skillCount];
			}

			if (critter.illness == 6) {
				return false;
			}

			float randomNum = Random.Range (1f, 100f);
			float crit = critter.stats.criticalChance;
            if (HasStatusEffect (SKILL_EFFECT.FEROCITY)) {
                if (randomNum <= crit * 1.25f) {
                    return true;
                }
            } else {
                if (randomNum <= crit) {
                    return true;
                }
            }
			return false;
		}

		/// <summary>
		/// Rolls 1 to 100 inclusive against droppableItemRate: a rate of 100 always drops and a
		/// rate below 1 never does.
		/// </summary>
		public bool CheckItemDrop(IBattleConfig battleConfig) {

			float dropRate = battleConfig.droppableItemRate;
			float randomNum = Random.Range (1f, 100f);

			if (randomNum <= dropRate) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses this critter's element, as the defender, against the skill element. Default rules
		/// return a multiplier: 1 normally, 1.5 for NEUTRAL on HOLY, 1.3 for WATER on FIRE, FIRE on
		/// WIND, WIND on EARTH and EARTH on WATER, 1.25 for HOLY on those four. Formula rules
		/// return an additive fraction, +0.5 or -0.5 for listed pairs and 0 otherwise, used as
		/// damage += damage * modifier.
		/// </summary>
		float GetElementalDamageModifier(ELEMENT skillElement)
		{
			ELEMENT critterElement = critterTypeLookup.element;
			if (skillElement == ELEMENT.NEUTRAL) {
				if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && 
					Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {

					if(critterElement == ELEMENT.HOLY) {
						return 1.5F;
					}
				}
			}
			else if(skillElement == ELEMENT.WATER)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(critterElement == ELEMENT.FIRE) {
						return 0.5f;
					}
					else if(critterElement == ELEMENT.EARTH) {
						return -0.5f;
					}
				}
				else {
					if(critterElement == ELEMENT.FIRE) {
						return 1.3F;
					}
				}
			}
			else if(skillElement == ELEMENT.FIRE)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(critterElement == ELEMENT.WIND) {
						return 0.5f;
					}
					else if(critterElement == ELEMENT.WATER) {
						return -0.5f;
					}
				}
				else {
					if(critterElement == ELEMENT.WIND) {
						return 1.3F;
					}
				}
			}
			else if(skillElement == ELEMENT.WIND)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(critterElement == ELEMENT.HOLY) {
						return 0.5f;
					}
					else if(critterElement == ELEMENT.FIRE) {
						return -0.5f;
					}
				}
				else {
					if(critterElement == ELEMENT.EARTH) {
						return 1.3F;
					}
				}

			}
			else if(skillElement == ELEMENT.EARTH)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(critterElement == ELEMENT.WATER) {
						return 0.5f;
					}
					else if(critterElement == ELEMENT.HOLY) {
						return -0.5f;
					}
				}
				else {
					if(critterElement == ELEMENT.WATER) {
						return 1.3F;
					}
				}

			}
			else if(skillElement == ELEMENT.HOLY)
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					if(critterElement == ELEMENT.EARTH) {
						return 0.5f;
					}
					else if(critterElement == ELEMENT.WIND) {
						return -0.5f;
					}
				}
				else {
					if(critterElement == ELEMENT.WATER || critterElement == ELEMENT.FIRE || critterElement == ELEMENT.WIND || critterElement == ELEMENT.EARTH) {
						return 1.25F;
					}
				}
			}

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
			   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				return 0;
			}
			return 1f;
		}

		#region Effects

		/// <summary>
		/// Called on the attacker after its skill lands, clearing its effect flag. Returns null
		/// when a non-support skill was evaded or the skill has no effects; otherwise one bool per
		/// effect slot, true only where the enemy resisted a negative effect. Negative effects go
		/// to the enemy; all others go to this critter.
		/// </summary>
		public bool[] ActivateSkillEffects(IBattleCritter enemy)
		{
			isWaitingForApplySkillEffectCallback = false;
			if(nextSkill.attackType != SKILL_ATTACK_TYPE.SUPPORT && enemy.isEvadedAttack)
				return null;

			if (nextSkill.effects == null) {
				return null;
			}

			SKILL_EFFECT[] effect = nextSkill.effects;
			bool[] showSkillFx = new bool[effect.Length];
			isMissed = new bool[effect.Length];
			int effectVal = nextSkill.effectVal;

			for (int i = 0; i < effect.Length; i++) {

				if (effect[i] == SKILL_EFFECT.NONE) {
					showSkillFx [i] = false;
					continue;
				} else {					
					// A non-NONE effect with effectVal 0 is a data error and throws; one effectVal
					// is shared by every effect of the skill.
					if (effectVal == 0) {
						throw new UnityException (string.Format ("Skill effect {0} has zero effect", effect[i]));
					}

					// Default rules only: buffs always pass, and other effects pass with effectVal
					// percent chance, so 30 passes on rolls below 30.
					if(Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && 
						Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO &&
						!CheckSkillEffectVal(nextSkill, effect[i], effectVal)) {
						showSkillFx [i] = false;
						continue;
					}
					// POISON, STUN, SLEEP, WEAKEN, CRACK and ADDLE target the enemy; VIGOR on the
					// enemy blocks them without any roll.
					if (effect [i] == SKILL_EFFECT.POISON ||
					    effect [i] == SKILL_EFFECT.STUN ||
					    effect [i] == SKILL_EFFECT.SLEEP ||
					    effect [i] == SKILL_EFFECT.WEAKEN ||
					    effect [i] == SKILL_EFFECT.CRACK ||
					    effect [i] == SKILL_EFFECT.ADDLE) {
						if (!enemy.HasStatusEffect (SKILL_EFFECT.VIGOR)) {
							Debug.Log ("======== EFFECT IS: " + effect [i] + "========");
							float randomNum = UnityEngine.Random.Range (0f, 100f);
							float target;
							// Formula rules: the skill formula with FURY filled in gives a target.
							// The effect lands when the first 0-100 roll is under the target, or
							// when a second roll exceeds the enemy's resistance; during the
							// unfinished tutorial it always lands. Example: target 60, first roll
							// 70, resistance 25: a second roll of 10 resists, 40 lands.
							if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
							   Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
								StringBuilder NPCFormula = new StringBuilder(nextSkill.formula);
								string parsedNPCFormula = NPCFormula.Replace("FURY",this.fury.ToString()).ToString();
								target = (float)B83.ExpressionParser.ExpressionParser.Eval(parsedNPCFormula);
								Debug.Log("THIS CRITTER: " + critter.type);
								Debug.Log("Formula is: " + nextSkill.formula);
								Debug.Log (randomNum +"/"+ target);
								if (randomNum >= target || !gameSettings.isTutorialFinished) {
									randomNum = UnityEngine.Random.Range (0f, 100f);
									Debug.Log ("RESISTANCE OF: " + enemy.critter.type + " IS: " + enemy.critter.stats.resistance);
									Debug.Log ("SECOND CHECK: " + randomNum + "/" + enemy.critter.stats.resistance);
									if (randomNum <= enemy.critter.stats.resistance && gameSettings.isTutorialFinished) {
										// Status effect is successful
										showSkillFx [i] = true;
										isMissed [i] = false;
										continue;
									}
								}
							}
							else {
								// Default rules: a roll at or under the enemy's resistance means
								// the effect is not applied and the slot is flagged for display.
								target = enemy.critter.stats.resistance;
								if (randomNum <= enemy.critter.stats.resistance) {
									// Status effect is successful
									showSkillFx [i] = true;
									isMissed [i] = false;
									continue;
								}
							}
							// Reached when the effect lands; STUN or SLEEP then slump the enemy at
							// once rather than at its next DoIdle.
							enemy.ActivateSelfSkillEffect (effect [i], effectVal);
							showSkillFx [i] = false;
							isMissed [i] = false;
							// PROCESS SLEEP/STUN IMMEDIATELY
							if (enemy.HasStatusEffect (SKILL_EFFECT.STUN) || enemy.HasStatusEffect (SKILL_EFFECT.SLEEP)) {
								enemy.DoSlump ();
							}
						} else {
							showSkillFx [i] = false;	
							isMissed [i] = false;
						}
					} else {
						// Perform skill effect
						ActivateSelfSkillEffect (effect [i], effectVal);
						showSkillFx [i] = false;
						isMissed [i] = false;
					}
				}
			}

			return showSkillFx;
		}

		/// <summary>
		/// Chance gate used only under the default rules; the listed buff effects always pass.
		/// </summary>
		bool CheckSkillEffectVal(ICritterSkill nextSkill, SKILL_EFFECT effect, int effectVal) {
			if (effect == SKILL_EFFECT.HEAL
				|| effect == SKILL_EFFECT.INC_STAT
				|| effect == SKILL_EFFECT.BERSERK
				|| effect == SKILL_EFFECT.REGEN
				|| effect == SKILL_EFFECT.VIGOR
				|| effect == SKILL_EFFECT.FEROCITY
				|| effect == SKILL_EFFECT.ALERT
				|| effect == SKILL_EFFECT.BLESSING
				|| effect == SKILL_EFFECT.STONESKIN) {
				return true;
			}
			
			float maxRand = 100f;
			float randomNum = UnityEngine.Random.Range (0, maxRand);
			if(randomNum < effectVal) {
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Reuses an existing status of the same name and activates it again; otherwise creates one
		/// from skillLookup with the given value, adds it and activates it, so this path keeps one
		/// entry per effect name.
		/// </summary>
		public void ActivateSelfSkillEffect(SKILL_EFFECT skillEffect, int skillEffectVal)
		{
			IStatusEffect statusEffect = GetStatusEffect(skillEffect);

			if(statusEffect == null) {
				IStatusEffect newStatusEffect = skillLookup.CreateInstanceOfSkillEffect(skillEffect, skillEffectVal);
				statusEffects.Add(newStatusEffect);
				newStatusEffect.Activate(this);
			}
			else {
				statusEffect.Activate(this);
			}
		}

		/// <summary>
		/// Matches by enum name, so each IStatusEffect.name must equal the SKILL_EFFECT identifier
		/// it stands for; returns the first match or null.
		/// </summary>
		public IStatusEffect GetStatusEffect(SKILL_EFFECT skillEffect)
		{
			string effectName = skillEffect.ToString();

			for(int i=0; i<statusEffects.Count; i++) {
				if(statusEffects[i].name == effectName) {
					return statusEffects[i];
				}
			}
			return null;
		}

		public bool HasStatusEffect(SKILL_EFFECT skillEffect)
		{
			string effectName = skillEffect.ToString();

			for(int i=0; i<statusEffects.Count; i++) {
				if(statusEffects[i].name == effectName) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Maps each status name back to its enum value, in list order.
		/// </summary>
		public SKILL_EFFECT[] GetAllStatusEffects() {
			SKILL_EFFECT[] skillEffects = new SKILL_EFFECT[statusEffects.Count];

			for (int i = 0; i < statusEffects.Count; i++) {
				skillEffects [i] = Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name);
			}

			return skillEffects;
		}


		/// <summary>
		/// Rebuilds availableSkills: non-support skills always stay, and a support skill is added
		/// once for each of its effects not in skillEffect, so one whose every effect is already
		/// active drops out. Recomputing the weights throws if nothing remains available.
		/// </summary>
		public void RefreshAvailableSkillsByStatusEffects(SKILL_EFFECT[] skillEffect) {
			List<ICritterSkill> availableSkillList = new List<ICritterSkill> ();

			for (int i = 0; i < skills.Length; i++) {
				ICritterSkill skillToCheck = skills [i];
				if (skillToCheck.attackType == SKILL_ATTACK_TYPE.SUPPORT) {
					for (int j = 0; j < skillToCheck.effects.Length; j++) {
						bool isConflicted = false;
						for (int k = 0; k < skillEffect.Length; k++) {
							if (skillToCheck.effects [j] == skillEffect [k]) {
								isConflicted = true;
								break;
							}
						}
						if (!isConflicted) {
							availableSkillList.Add (skillToCheck);
						}
					}

				} else {
					availableSkillList.Add (skillToCheck);
				}
			}

			// Refresh available skills
			availableSkills = new ICritterSkill[availableSkillList.Count];
			availableSkillList.CopyTo (availableSkills);

			ComputeSkillChanceProbabilities ();

			needsSkillRefresh = false;
			
		}

		/// <summary>
		/// Removes matching statuses, detaching their target and flagging a skill refresh; once
		/// neither SLEEP nor STUN remains, the slumping bool is cleared, then stun graphics are
		/// removed.
		/// </summary>
		public void DeactivateSkillEffect(SKILL_EFFECT skillEffect)
		{
			string effectName = skillEffect.ToString();
			for(int i=0; i<statusEffects.Count; i++) {
				IStatusEffect status = statusEffects[i];
				if(status.name == effectName) {
					status.target = null;
					statusEffects.RemoveAt(i);
					needsSkillRefresh = true;
				}
			}
			
			if(!HasStatusEffect(SKILL_EFFECT.SLEEP) && !HasStatusEffect(SKILL_EFFECT.STUN) && !isFastForwarding)
				anim.SetBool(otherAnimParamHash[(int)OTHER_ANIM_PARAMS.IS_SLUMPING], false);

			DeactivateSkillEffectGFX (skillEffect);
		}

		/// <summary>
		/// For STUN, destroys every child under the display's STUN transform.
		/// </summary>
		public void DeactivateSkillEffectGFX(SKILL_EFFECT skillEffect) {
			if (skillEffect == SKILL_EFFECT.STUN && critterDisplay != null) {
				Transform stunObj = critterDisplay.transform.FindChild ("STUN");
				foreach (Transform child in stunObj) {
					GameObject.Destroy (child.gameObject);
				}
			}
		}

		/// <summary>
		/// Calls Deactivate on each status flagged isNegative.
		/// </summary>
		public void DeactivateNegativeSkillEffects() {
			for(int i=0; i<statusEffects.Count; i++) {
				IStatusEffect status = statusEffects[i];
				if(status.isNegative) {
					status.Deactivate();
				}
			}

		}

		/// <summary>
		/// Advances each status by chargeTime. Under the formula rules it also counts passes per
		/// effect: the first pass stores 1, the second 2, and the third removes the count and
		/// deactivates the effect.
		/// </summary>
		public void UpdateStatusEffects(float chargeTime = 0)
		{
			for(int i=0; i<statusEffects.Count; i++) {
				statusEffects[i].UpdateStatusEffect(chargeTime);
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
				    Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					int counter = 0;
					int maximumCount = 2;

					if (statusEffects.Count != 0) {
						if (skillEffectCounter.ContainsKey (Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name))) {
							skillEffectCounter.TryGetValue (Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name), out counter);
							if (counter >= maximumCount) {
								skillEffectCounter.Remove (Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name));
								statusEffects [i].Deactivate ();
							} else {
								counter++;
								skillEffectCounter [Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name)] = counter;
							}

						} else {
							counter++;
							skillEffectCounter.Add (Utilities.GetEnumValueFromString<SKILL_EFFECT> (statusEffects [i].name), counter);
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the combined damage, graphic and status tints to each direct child of the
		/// display whose name lacks GFX_, leaving those objects untinted; does nothing unless
		/// colorUpdateNeeded is set, and does not clear it.
		/// </summary>
		public void UpdateColor() {
			if (colorUpdateNeeded) {
				foreach (Transform gfxObject in critterDisplay.transform) {
					if (gfxObject.name.Contains("GFX_")) {
                    } else {
						Utilities.ChangeGameObjectColor (gfxObject.gameObject, Utilities.CombineColors (new Color[] { damageColor, gfxColor, statusColor }));
                    }
                }
            }
		}

		/// <summary>
		/// Clears the update flag and returns the whole display and all three tint layers to white.
		/// </summary>
		public void ResetColor() {
			colorUpdateNeeded = false;
			Utilities.ChangeGameObjectColor(critterDisplay, Color.white);
			this.damageColor = Color.white;
			this.gfxColor = Color.white;
			this.statusColor = Color.white;
		}

		#endregion Effects




		#region Skill available check

		public bool HasBasicSkill() {
			return HasSkillOfType(SKILL_ATTACK_TYPE.BASIC);
		}

		public bool HasSecondarySkill() {
			return HasSkillOfType(SKILL_ATTACK_TYPE.SECONDARY);
		}

		public bool HasSupportSkill() {
			return HasSkillOfType(SKILL_ATTACK_TYPE.SUPPORT);
		}

		/// <summary>
		/// Reads availableSkills, so results change after RefreshAvailableSkillsByStatusEffects.
		/// </summary>
		protected bool HasSkillOfType(SKILL_ATTACK_TYPE attackType) {
			bool hasSkill = false;
			for(int i=0; i<availableSkills.Length; i++) {
				ICritterSkill skill = availableSkills[i];
				if(skill.attackType == attackType) {
					hasSkill = true;
					break;
				}
			}
			return hasSkill;
		}

		#endregion Skill available check



		#endregion Battle Attack/Defense Sequence


		#endregion battle methods
	}
}
