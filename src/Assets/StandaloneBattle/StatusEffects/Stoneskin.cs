/*
 * Positive status effect lasting entry 5 of the shared duration table. Beyond that timing it adds
 * nothing to the StatusEffect base countdown and removal.
 */
namespace zalsario {
    public class Stoneskin : StatusEffect
    {
        public Stoneskin() : base()
        {
            name = SKILL_EFFECT.STONESKIN.ToString();
            isNegative = false;
        }

        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[5];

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
