/*
 * Positive status effect with no behaviour of its own: activation takes its duration from entry 3
 * of the shared duration table, and updates and deactivation run the StatusEffect countdown
 * unchanged.
 */
using UnityEngine;

namespace zalsario {
    public class Alert : StatusEffect
    {
        public Alert() : base()
        {
            name = SKILL_EFFECT.ALERT.ToString();
            isNegative = false;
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
