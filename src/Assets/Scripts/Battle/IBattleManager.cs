using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario {
	/// <summary>
	/// Battle contract with one critter on each side of a shared stage. Most callbacks identify
	/// their source by the triggering GameObject, but the hit-GFX pair takes the hitting critter.
	/// </summary>
	public interface IBattleManager 
	{
		event ActivateMinigame ActivateMinigameEvent;
		event UpdateUI UpdateUIEvent;
		event NonCritterBattleGFXEvent ExternalGFXEvent;

		/// <summary>
		/// Init receives the config and asset manager again, and these setters can also replace
		/// them.
		/// </summary>
		IBattleConfig battleConfig { get;set; } // the layout that this battle manager uses
		IBattleAssetManager assetManager{ get;set; } // the assetManager that this battle manager uses
		IBattleCritter battleCritterLeft{ get;set; } // critter on the left side of the stage
		IBattleCritter battleCritterRight{ get;set; } // critter on the right side of the stage
		IBattleCritter winningCritter { get;set; }

		GameObject stage { get; set; } // stage that the 2 critters are in
		
		UISprite[] leftCritterSkills { get; set; } // sprites for the left critter's skills
		UISprite[] rightCritterSkills { get; set; }// sprites for the right critter's skills
		
		GameObject leftCritterFury { get; set; }
		GameObject rightCritterFury { get; set; }

		BattleCritterView stageView{ get; set; } // view for the actual stage
		
		IPlayer player{ get; set; } // player

		bool isBattleFinishing {get; set;} // Has the battle finished, showing the loss/win animations
		bool isBattleFinished{ get; set; } // has the battle finished and the rewards already calculated? just to make sure we dont call CalculateRewards twice (when a battle ends)
		bool isPaused {get; set;} // pause the battle
		bool isFastForwarding { get; set; } // Is time flowing faster?
		bool isMinigameRunning { get; set; } // Is a minigame running currently?
		BattleSkillControllerView[] enemySkills{ get; set; } // skills that the enemy has
		
		float battleTime { get; set; } // how long the battle has gone on for
		float minSkillChargeDeltaTime { get; set; }
		
		ISoundManager sfxManager { get; set; }

		/// <summary>
		/// Queue&lt;T&gt; is first-in first-out, so player skills come out in the order they were
		/// queued.
		/// </summary>
		Queue<BattleSkillControllerView> playerSkillQueue { get; set; } // skill that will be used by player
		bool isInQueuingTutorial { get; set; }

		void Init (IBattleConfig battleConfig, IBattleAssetManager assetManager);
		void PlaceCrittersOnStage (GameObject stage);
		void RemoveCrittersOnStage();
		void StartBattle ();
		void UpdateBattle ();
		void FastUpdateBattle();
		void SpeedUpBattle();
		/// <summary>
		/// Animation-driven callbacks receive the GameObject that raised them, not an
		/// IBattleCritter.
		/// </summary>
		void EndSkillAnimation (GameObject triggeringGO);
		void ApplyDamage (GameObject triggeringGO);
		/// <summary>
		/// ShowHitGFX and ApplyHitGFX take the hitting critter instead of a GameObject.
		/// </summary>
		void ShowHitGFX (IBattleCritter hitterCritter);
		void ApplySkillEffect (GameObject triggeringGO);
		SKILL_EFFECT[] GetAllActiveSkillEffects ();
		void ApplyHitAnimation (GameObject triggeringGO);
		void ApplyGFX (GameObject triggeringGO, string gfxName);
		void ApplyHitGFX (IBattleCritter hitterCritter);
		void PlaySFX(GameObject triggeringGO, string sfxName);
		void StopSFX (GameObject triggeringGO, string sfxName);
		void EndKOAnimation (GameObject triggeringGO);
		void EndBattle();
		void TogglePauseBattle();
		void PauseBattle();
		void ResumeBattle();
		void FastForwardBattle();
		void SetTimeScale (float newTimeScale);
		void SetAutoBattle(bool turnAutoOn);
		void DispatchMinigameStartEvent (BATTLE_DIAL_TYPE dialType);
		/// <summary>
		/// Rewards are keyed by string; this contract fixes no set of keys.
		/// </summary>
		Dictionary<string, int> GetBattleRewards();
		void PrepCrittersForNextSkill();
		void RegisterAttack(IBattleCritter battleCritter, IBattleCritter battleEnemy, SKILL_ATTACK_TYPE skillType);
		void OnCrit(bool activate);
		void OnEvade(bool activate);
		void OnMinigameSkillSelect(int skillSelected);
		void UpdateCritterColors();
		void ResetCritterColors();
		void HideCrittersForRewardsWindow();
		void ToggleSkillInQueue(BattleSkillControllerView skill);
		void RemoveSkillInQueue(BattleSkillControllerView skill);
		void DequeueNextSkill();
		/// <summary>
		/// Takes the concrete BattleCritter, so other IBattleCritter implementations cannot be
		/// passed here.
		/// </summary>
		void ActivateSupportSkillAfterSkillEffectGone(BattleCritter critter);
	}
}
