/*
 * Base class for status effects. Activate binds the target, and each UpdateStatusEffect call
 * subtracts chargeTime and deactivates once duration is zero or less, so duration 3 with updates
 * of 1 ends on the third call. Deactivate parses name back into SKILL_EFFECT to tell the target
 * what to remove, which is why subclasses set name from that enum.
 */
namespace zalsario {
    public class StatusEffect : IStatusEffect
    {
        public StatusEffect() { }

        public string name { get; set;}
        public IBattleCritter target { get; set;}
        public float duration { get;set;}
        public bool isNegative { get; set; }
        
        virtual public void Activate(IBattleCritter target)
        {
            this.target = target;
        }

        virtual public void UpdateStatusEffect(float chargeTime = 0)
        {
            duration -= chargeTime;

            if (duration <= 0)
            {
                Deactivate();
            }
        }

        virtual public void Deactivate()
        {
            if(target != null)
            {
                target.DeactivateSkillEffect(Utilities.GetEnumValueFromString<SKILL_EFFECT>(name));
            }
        }
    }
}
