/*
 * Positive status effect that adds nothing beyond its timing: it takes its duration from entry 4
 * of the shared duration table and relies on the base countdown and removal.
 */
using UnityEngine;

namespace zalsario {
    public class Berserk : StatusEffect
    {
        public Berserk() : base()
        {
            name = SKILL_EFFECT.BERSERK.ToString();
            isNegative = false;
        }

        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[4];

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
