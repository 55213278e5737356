/*
 * Positive effect that restores HP once, when activated, and then deactivates immediately.
 */
namespace zalsario {
    public class Heal : StatusEffect
    {
        public Heal() : base()
        {
            name = SKILL_EFFECT.HEAL.ToString();
            isNegative = false;
        }

        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[0];


            // Under either tested corporate setting, the heal is 5% of max HP per point of fury,
            // so fury 4 at maxHP 200 gives 40 HP. Otherwise it is 40%, giving 80 HP.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                target.IncreaseHP( (float) (target.fury * .05 * target.maxHP) );
            }
            else
            {
                target.IncreaseHP(target.maxHP * 0.4f);
            }

            base.Activate(target);

            // This runs after base.Activate so that target is already set and Deactivate can
            // remove the effect.
            Deactivate();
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
