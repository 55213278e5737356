/*
 * Effect flagged as negative that lasts entry 5 of the shared duration table. On every update it
 * restores 5% of the target's max HP, for example 10 HP at max HP 200, before the base countdown.
 */
namespace zalsario {
    public class Regen : StatusEffect
    {
        public Regen() : base()
        {
            name = SKILL_EFFECT.REGEN.ToString();
            isNegative = true;
        }


        override public void Activate(IBattleCritter target)
        {
            duration = CritterSkillLookup.StatusEffectDuration[5];

            base.Activate(target);
        }

        override public void UpdateStatusEffect(float chargeTime = 0)
        {
            target.IncreaseHP(target.maxHP * 0.05f);

            base.UpdateStatusEffect(chargeTime);
        }

        override public void Deactivate()
        {
            base.Deactivate();
        }
    }
}
