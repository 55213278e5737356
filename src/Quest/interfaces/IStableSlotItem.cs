/*
 * Contract for a stable slot item whose price is computed from the player.
 */
namespace zalsario
{
	public enum SLOT_ITEM_TYPE
	{
		STABLE_SLOT
	}
	
	public interface IStableSlotItem
	{
		float GetPrice(IPlayer player);

	}
}
