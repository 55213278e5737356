/*
 * Negative status effect whose duration is read from entry 5 of
 * CritterSkillLookup.StatusEffectDuration when it activates. On each update, when
 * Networking.CorporateSettings equals either of the two values tested, it resets the target's fury
 * before the base countdown runs.
 */
using UnityEngine;

namespace zalsario {
    public class Addle : StatusEffect
    {
        public Addle() : base()
        {
            name = SKILL_EFFECT.ADDLE.ToString();
            isNegative = true;
        }

        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[5];

            base.Activate(target);
        }

        override public void UpdateStatusEffect(float chargeTime = 0)
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                target.ResetFury();
            }

            base.UpdateStatusEffect(chargeTime);
        }

        override public void Deactivate()
        {
            base.Deactivate();
        }
    }
}
