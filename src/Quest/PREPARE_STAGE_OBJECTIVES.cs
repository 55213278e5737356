/*
 * Declares the preloader display modes, from whole screen to delayed loading.
 */
namespace zalsario
{
	public enum PRELOADER_TYPE
	{
		WHOLE_SCREEN,
		PART_SCREEN,
		ALL_BLACK,
		DELAYED_LOADING
	}
}
