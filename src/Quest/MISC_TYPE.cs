/*
 * Declares the three parts of the holy event as misc types.
 */
namespace zalsario
{
	public enum MISC_TYPE
	{
		HOLY_EVENT_PART_1,
		HOLY_EVENT_PART_2,
		HOLY_EVENT_PART_3
	}
}
