/*
 * Contract for a timed status effect on a battle critter: activated on a target, updated with an
 * optional value, then deactivated.
 */
namespace zalsario
{
	public interface IStatusEffect
	{
		string name 				 { get; set; }
		IBattleCritter target 		 { get; set; }
		float duration 				 { get; set; }
		bool isNegative 			 { get; set; }
		void Activate(IBattleCritter target);
		void UpdateStatusEffect(float value = 0);
		void Deactivate();
	}
}
