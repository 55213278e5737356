using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// One skill button of a critter (TELNOTIX/MIRIZO): its cooldown runs in Update; once ready a basic skill attacks by itself,
	// the player's secondary/support attack when they head the queue a click put them in (the enemy's are picked by BattleManager).
	public class BattleSkillControllerView : View
	{
		public UISprite cooldownSprite;
		public UILabel queueOrderLabel;
		public UILabel furyLabel;

		public Signal stopOtherSkillCooldown = new Signal();
		public Signal resumeOtherSkillCooldown = new Signal();
		public Signal hideTutorialCoverSignal = new Signal();

		public IGameSettingsModel gameSettings { get; set; }
		public ICritterSkill skill { get; private set; }
		public IBattleCritter critter { get; private set; }
		public SKILL_ATTACK_TYPE skillType { get; private set; }
		public bool isSkillActive { get; private set; }

		IBattleManager battleManager;
		IBattleCritter enemy;
		Dictionary<string, float> animLengths;
		float cooldownTimer, clickBlockTimer;
		bool isCooldownRunning;

		public void Init(ICritterSkill skill, IBattleCritter owner, IBattleManager battleManager, IBattleCritter enemy, Dictionary<string, float> animLengths)
		{
			this.skill = skill;
			this.critter = owner;
			this.battleManager = battleManager;
			this.enemy = enemy;
			this.animLengths = animLengths;
			skillType = skill.attackType;
			UISprite icon = GetComponent<UISprite>();
			if (icon != null) icon.spriteName = skill.urlSkillIcon;
			ResetSkills();
		}

		void Update()
		{
			if (clickBlockTimer > 0) clickBlockTimer -= Time.deltaTime;
			if (critter == null || !isCooldownRunning || battleManager.isPaused || battleManager.isBattleFinishing) return;

			if (!isSkillActive)
			{
				cooldownTimer += Time.deltaTime;
				isSkillActive = cooldownTimer >= skill.chargeTime;
				if (cooldownSprite != null) cooldownSprite.fillAmount = isSkillActive ? 0 : 1 - cooldownTimer / skill.chargeTime;
				return;
			}

			if (critter.isAttacking || enemy.isAttacking) return;

			if (skillType == SKILL_ATTACK_TYPE.BASIC || (critter.isPlayerCritter && IsNextInQueue()))
			{
				battleManager.RegisterAttack(critter, enemy, skillType);
			}
		}

		bool IsNextInQueue()
		{
			return battleManager.playerSkillQueue.Count > 0 && battleManager.playerSkillQueue.Peek() == this;
		}

		// NGUI click on the button
		void OnClick()
		{
			if (critter == null || !critter.isPlayerCritter || skillType == SKILL_ATTACK_TYPE.BASIC || clickBlockTimer > 0) return;

			hideTutorialCoverSignal.Dispatch();

			if (MainBootstrap.mainBootStrap == null || MainBootstrap.mainBootStrap.isQueueingEnabled)
			{
				battleManager.ToggleSkillInQueue(this);
			}
			else if (isSkillActive && !critter.isAttacking && !enemy.isAttacking)
			{
				battleManager.RegisterAttack(critter, enemy, skillType);
			}
		}

		public void StartAttack()
		{
			if (critter.isAttacking || critter.HasStatusEffect(SKILL_EFFECT.STUN) || critter.HasStatusEffect(SKILL_EFFECT.SLEEP)) return;

			isSkillActive = false;
			cooldownTimer = 0;
			if (cooldownSprite != null) cooldownSprite.fillAmount = 1;
			if (IsNextInQueue()) battleManager.DequeueNextSkill();

			critter.isAttacking = true;
			critter.currentSkill = skillType;
			critter.UpdateStatusEffects(0);
			enemy.UpdateStatusEffects(0);

			stopOtherSkillCooldown.Dispatch();
			critter.ActivateSkill(skillType);
			StartCoroutine(FinishAttack());
		}

		IEnumerator FinishAttack()
		{
			yield return new WaitForSeconds(AttackLength());

			critter.isAttacking = false;
			// the critter attacked gains fury, whether hit or dodging
			if (skill.damageBase > 0) enemy.IncreaseFury();
			resumeOtherSkillCooldown.Dispatch();
		}

		// length of the critter's animation clip for this skill (animStates: idle, hit, slump, then basic, secondary, support)
		float AttackLength()
		{
			string[] states = CritterLookup.CritterReference(critter.critter.type).animStates;
			int i = states.Length - 3 + (int)skillType;
			float length;
			return i >= 0 && animLengths != null && animLengths.TryGetValue(states[i], out length) && length > 0 ? length : 1f;
		}

		public void StartSkillLoop()
		{
			isCooldownRunning = true;
		}

		public void StopSkillCooldown()
		{
			isCooldownRunning = false;
		}

		public void ResetSkills()
		{
			StopAllCoroutines();
			isCooldownRunning = false;
			isSkillActive = false;
			cooldownTimer = 0;
			clickBlockTimer = 0;
			if (cooldownSprite != null) cooldownSprite.fillAmount = 1;
			HideSkillQueueOrder();
			UpdateFuryCounter();
		}

		public void UpdateFuryCounter()
		{
			if (furyLabel != null && critter != null) furyLabel.text = critter.fury.ToString();
		}

		public void ShowSkillQueueOrder(int order)
		{
			if (queueOrderLabel == null) return;
			queueOrderLabel.text = (order + 1).ToString();
			NGUITools.SetActive(queueOrderLabel.gameObject, true);
		}

		public void HideSkillQueueOrder()
		{
			if (queueOrderLabel != null) NGUITools.SetActive(queueOrderLabel.gameObject, false);
		}

		// a short block against double taps after the skill is queued
		public void DisableClick()
		{
			clickBlockTimer = 0.5f;
		}

		public void SetDepth(int depth)
		{
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.depth = depth;
			if (cooldownSprite != null && cooldownSprite != sprite) cooldownSprite.depth = depth + 1;
			if (queueOrderLabel != null) queueOrderLabel.depth = depth + 2;
			if (furyLabel != null) furyLabel.depth = depth + 2;
		}

		// lifts the fury counter above the tutorial cover (depth 13)
		public void HighlightFury()
		{
			if (furyLabel != null) furyLabel.depth = 20;
		}
	}
}
