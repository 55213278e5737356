/*
 * Negative status effect whose duration is read from entry 3 of the shared duration table at
 * activation. Updating and deactivating are left entirely to the StatusEffect base.
 */
using UnityEngine;

namespace zalsario {
    public class Stun : StatusEffect
    {
        public Stun() : base()
        {
            name = SKILL_EFFECT.STUN.ToString();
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
