/*
 * Negative status effect timed by entry 5 of the shared duration table. The StatusEffect base
 * handles its countdown and its removal from the target.
 */
namespace zalsario {
    public class Weaken : StatusEffect
    {
        public Weaken() : base()
        {
            name = SKILL_EFFECT.WEAKEN.ToString();
            isNegative = true;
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
