/*
 * Negative status effect timed by entry 3 of the shared duration table. Updates and deactivation
 * just defer to the StatusEffect base countdown and removal.
 */
namespace zalsario {
    public class Crack : StatusEffect
    {
        public Crack() : base()
        {
            name = SKILL_EFFECT.CRACK.ToString();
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
