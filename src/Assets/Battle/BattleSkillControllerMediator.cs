/*
 * Connects one skill button view to the battle-wide signals. Registration subscribes the view's
 * own signals and the global cooldown, reset and attack signals, and OnRemove unsubscribes the
 * same set so a removed view gets no further calls. Requests raised by the view are re-broadcast
 * as global signals, and global signals come back to the view through the handlers below. The
 * per-critter handlers act only when the signal names this view's critter.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario {
    public class BattleSkillControllerMediator : Mediator
    {
        [Inject] public BattleSkillControllerView view { get; set; }

        [Inject] public StopSkillCooldownSignal stopSkillCooldownSignal { get; set; }
        [Inject] public ResumeSkillCooldownSignal resumeSkillCooldownSignal { get; set; }
        [Inject] public ResetSkillsSignal resetSkillsSignal { get; set; }
        [Inject] public IGameSettingsModel gameSettings { get; set; }
        [Inject] public MakeCritterAttackSignal makeCritterAttackSignal { get; set; }
        [Inject] public StopSpecificCritterSkillsSignal stopCritterSkillCooldown { get; set; }
        [Inject] public ResumeSpecificCritterSkillsSignal resumeCritterSkillCooldown { get; set; }
        [Inject] public HideBattleHighlightSignal hideBattleHighlightSignal { get; set; }

        public override void OnRegister()
        {
            view.stopOtherSkillCooldown.AddListener(StopOtherSkillCooldowns);
            view.resumeOtherSkillCooldown.AddListener(ResumeAllSkillCooldowns);
            view.hideTutorialCoverSignal.AddListener(HideTutorialHighlight);

            stopSkillCooldownSignal.AddListener(StopSkillCooldown);
            resumeSkillCooldownSignal.AddListener(StartSkillLoop);
            resetSkillsSignal.AddListener(ResetSkills);
            makeCritterAttackSignal.AddListener(MakeCritterAttack);
            stopCritterSkillCooldown.AddListener(StopThisCrittersCooldown);
            resumeCritterSkillCooldown.AddListener(ResumeThisCrittersCooldown);

            // Copies the injected settings model into the view, so the view has it only after this
            // mediator has registered.
            view.gameSettings = gameSettings;
        }

        public override void OnRemove()
        {
            view.stopOtherSkillCooldown.RemoveListener(StopOtherSkillCooldowns);
            view.resumeOtherSkillCooldown.RemoveListener(ResumeAllSkillCooldowns);
            view.hideTutorialCoverSignal.RemoveListener(HideTutorialHighlight);

            stopSkillCooldownSignal.RemoveListener(StopSkillCooldown);
            resumeSkillCooldownSignal.RemoveListener(StartSkillLoop);
            resetSkillsSignal.RemoveListener(ResetSkills);
            makeCritterAttackSignal.RemoveListener(MakeCritterAttack);
            stopCritterSkillCooldown.RemoveListener(StopThisCrittersCooldown);
            resumeCritterSkillCooldown.RemoveListener(ResumeThisCrittersCooldown);
        }

        void StopSkillCooldown()
        {
            view.StopSkillCooldown();
        }

        void StartSkillLoop()
        {
            view.StartSkillLoop();
        }

        void ResetSkills()
        {
            view.ResetSkills();
        }

        void HideTutorialHighlight()
        {
            hideBattleHighlightSignal.Dispatch();
        }

        /// <summary>
        /// Casting both sides to object makes this a reference-identity test, so any == overload on
        /// the critter type is bypassed and a different critter object with equal data does not
        /// match.
        /// </summary>
        void MakeCritterAttack(IBattleCritter critter, SKILL_ATTACK_TYPE skillType)
        {
            //only the skill button belonging to this critter and skill type starts the attack
            if ((object)critter == (object)view.critter && skillType == view.skillType && critter.isPlayerCritter == view.critter.isPlayerCritter)
            {
                view.StartAttack();
            }
        }

        void StopThisCrittersCooldown(IBattleCritter critter)
        {
            // Uses the same identity test as MakeCritterAttack, so signals about any other critter
            // are ignored.
            if ((object)critter == (object)view.critter)
            {
                view.StopSkillCooldown();
            }
        }

        void ResumeThisCrittersCooldown(IBattleCritter critter)
        {
            if ((object)critter == (object)view.critter)
            {
                view.StartSkillLoop();
            }
        }

        /// <summary>
        /// OnRegister subscribed this mediator to the same signal, so each subscribed button stops
        /// its cooldown, including the one that asked.
        /// </summary>
        public void StopOtherSkillCooldowns()
        {
            stopSkillCooldownSignal.Dispatch();
        }

        /// <summary>
        /// Every subscribed button, this one included, restarts through StartSkillLoop.
        /// </summary>
        public void ResumeAllSkillCooldowns()
        {
            resumeSkillCooldownSignal.Dispatch();
        }
    }
}
