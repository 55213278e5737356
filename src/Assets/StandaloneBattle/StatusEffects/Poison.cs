/*
 * Negative effect lasting entry 3 of the shared duration table. Each update first deals 2% of max
 * HP times Random.Range(2, 6), an integer from 2 to 5, which is 4 to 10 HP at max HP 100, and then
 * runs the base countdown.
 */
using System;
using UnityEngine;

namespace zalsario {
    public class Poison : StatusEffect
    {
        public Poison() : base()
        {
            name = SKILL_EFFECT.POISON.ToString();
            isNegative = true;
        }


        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[3];

            base.Activate(target);
        }

        override public void UpdateStatusEffect(float chargeTime = 0)
        {
            target.DecreaseHP(target.maxHP * 0.02f * UnityEngine.Random.Range(2, 6));

            base.UpdateStatusEffect(chargeTime);
        }

        override public void Deactivate()
        {
            base.Deactivate();
        }
    }
}
