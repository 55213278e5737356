using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
    /// <summary>
    /// A battling critter's state and actions. Every property except level has a public setter, so
    /// any caller can overwrite battle state directly.
    /// </summary>
    public interface IBattleCritter
    {
        /// <summary>
        /// Writing currentHP through the setter skips whatever DecreaseHP and IncreaseHP do.
        /// </summary>
        float currentHP { get; set; }
        float maxHP { get; set; }
        ICritter critter { get; set; }        
        List<IStatusEffect> statusEffects { get; set; }
        ICritterSkill[] skills { get; set; }
        /// <summary>
        /// availableSkills is held apart from skills, so the two arrays can differ.
        /// </summary>
        ICritterSkill[] availableSkills { get; set; }
        GameObject critterDisplay { get; set; }
        Animator anim { get; set; }
        ICritterSkill nextSkill { get; set; }
        CRITTER_BATTLE_STATE battleState { get; set; }
        float skillChargeTimer { get; set; }            

        /// <summary>
        /// level is read-only here, unlike the other stats.
        /// </summary>
        int level
        {
            get;   
        }

        bool isFastForwarding
        {
            get;
            set;
        }

        /// <summary>
        /// Contains reference to the camera associated to the battling lane where the critter resides.
        /// </summary>
        Camera camera
        {
            get;
            set;
        }

        bool isWinner
        {
            get;
            set;
        }  

        /// <summary>
        /// AnimatorStateInfo is a struct, so the stored value is a snapshot that stays as set until
        /// reassigned.
        /// </summary>
        AnimatorStateInfo animatorStateInfo
        {
            get;
            set;
        }

        /// <summary>
        /// remainingHP is nullable, so null is a separate case from 0 HP.
        /// </summary>
        void Init(ITutorial tutorial, IGameSettingsModel gameSettings, ICritter critter, IBattleManager battleManager, float? remainingHP);
        
        /// <summary>
        /// Increase critter's fury, triggered when critter dodges attack or a hit.
        /// </summary>
        void IncreaseFury();

        /// <summary>
        /// Reset critter's fury in the following cases:
        /// 1. when critter dodges all player's critter attacks
        /// 2. when critter multi-hit all player's critter attacks
        /// </summary>
        void ResetFury();

        void InitAnimation();
        void UpdateStateInfo();
        void SetNextSkill(IBattleCritter enemy);
        void SetNextSkill(IBattleCritter enemy, SKILL_ATTACK_TYPE attacktype, IBattleConfig battleConfig);

        #region STATE
        bool IsInStandbyAnimation();
        bool IsInSlumpingAnimation();
        bool IsInIdleAnimation();
        bool IsChargingSkill();
        bool IsActivatingSkill();
        bool IsAnimatingSkill();
        #endregion

        #region SKILL OPERATIONS
        bool IsSkillActivationPaused();
        void PauseSkillActivation();
        void UnpauseSkillActivation();
        float RandomReductionFactor();
        void ActivateNextSkill();        
        void ActivateSkill(SKILL_ATTACK_TYPE skillType);
        void EndSkill();
        #endregion 

        void DoKO();
        void DoIdle();
        void ResetAnimation();
        void DoHit();
        void DoSlump();
        bool IsKOed();
        /// <summary>
        /// Returns the damage as a float, separate from the change to currentHP.
        /// </summary>
        float TakeDamage(IBattleCritter enemy, IBattleConfig battleConfig);
        /// <summary>
        /// Activates all eligible skills despite range and returns whether it activated each one of the status effects.
        /// </summary>
        bool[] ActivateSkillEffects(IBattleCritter enemy);
        void ActivateSelfSkillEffect(SKILL_EFFECT skillEffect, int skillEffectVal);
        IStatusEffect GetStatusEffect(SKILL_EFFECT skillEffect);  
        bool HasStatusEffect(SKILL_EFFECT skillEffect);
        SKILL_EFFECT[] GetAllStatusEffects();

        void RefreshAvailableSkillsByStatusEffects(SKILL_EFFECT[] skillEffect);

        void DeactivateSkillEffect(SKILL_EFFECT skillEffect);

        void DeactivateSkillEffectGFX(SKILL_EFFECT skillEffect);

        void DeactivateNegativeSkillEffects();

        /// <summary>
        /// Takes the elapsed charge time as a float so status effects advance with the same timing
        /// as skill charging.
        /// </summary>
        void UpdateStatusEffects(float chargeTime);
        void UpdateColor();
        void ResetColor();
        void DecreaseHP(float amount);
        void IncreaseHP(float amount);
        bool CheckEvasion(IBattleCritter enemy, IBattleConfig battleConfig);
        bool CheckCritChance(IBattleConfig battleConfig);
        bool CheckItemDrop(IBattleConfig battleConfig);
        bool HasBasicSkill();
        bool HasSecondarySkill();
        bool HasSupportSkill();

        /// <summary>
        /// Contains the Id of the item dropped by the critter.
        /// </summary>
        int lastItemIdDrop
        {
            get;
            set;
        }

        /// <summary>
        /// Contains the quantity of item dropped by the critter.
        /// </summary>
        int lastItemDropQty
        {
            get;
            set;
        }

        /// <summary>
        /// Only UI needs to refresh skill icons based on critter's skill list. The battle engine ignore this flag.
        /// </summary>
        bool needsSkillRefresh
        {
            get;
            set;
        }

        bool isWaitingForApplyDamageCallback
        {
            get;
            set;
        }

        bool isWaitingForApplySkillEffectCallback
        {
            get;
            set;
        }

        bool isWaitingForSkillEndCallback
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether a skill is evaded.
        /// </summary>
        bool isEvaded
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether a skill attack was a crital hit.
        /// </summary>
        bool isCrit
        {
            get;
            set;
        }

        /// <summary>
        /// Represents whether the critter is the player's.
        /// </summary>
        bool isPlayerCritter
        {
            get;
            set;
        }

        bool isHitWithCritical
        {
            get;
            set;
        }

        bool isEvadedAttack
        {
            get;
            set;
        }

        bool isIgnoringAttack
        {
            get;
            set;
        }

        bool colorUpdateNeeded
        {
            get;
            set;
        }

        /// <summary>
        /// Color is a struct, so a single channel can't be changed through this property. Assign a
        /// whole Color instead.
        /// </summary>
        Color damageColor
        {
            get;
            set;
        }

        Color gfxColor
        {
            get;
            set;
        }

        Color statusColor
        {
            get;
            set;
        }

        /// <summary>
        /// The public setter bypasses IncreaseFury and ResetFury.
        /// </summary>
        int fury
        {
            get;
            set;
        }

        bool isAttacking
        {
            get;
            set;
        }   

        SKILL_ATTACK_TYPE currentSkill
        {
            get;
            set;
        }

        /// <summary>
        /// The setter replaces the whole array, and element writes go straight into the array the
        /// implementation holds.
        /// </summary>
        bool[] isMissed
        {
            get;
            set;
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a SKILL_EFFECT never added. Use TryGetValue
        /// or ContainsKey to read one that may be absent.
        /// </summary>
        Dictionary<SKILL_EFFECT, int> skillEffectCounter
        {
            get;
            set;
        }
    }
}
