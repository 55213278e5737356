/*
 * Negative status effect that takes its duration from entry 3 of the shared duration table and
 * otherwise runs only the StatusEffect base countdown and removal.
 */
namespace zalsario {
    public class Sleep : StatusEffect
    {
        public Sleep() : base()
        {
            name = SKILL_EFFECT.SLEEP.ToString();
            isNegative = true;
        }

        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[3];

            base.Activate(target);
        }

        override public void UpdateStatusEffect(float chargeTime = 0)
        {
            base.UpdateStatusEffect(chargeTime);
        }

        override public void Deactivate()
        {
            base.Deactivate();
        }
    }
}
