/*
 * Contract for a probability computation that picks an index, optionally from a percentage array.
 */
namespace zalsario
{
	public interface IProbabilityComputationManager
	{
		void StartComputation();
		int GetProbableItems();
		int GetProbableItems(float[] arrayOfPercentage);
		int GetChosenIndex();
	}
}
