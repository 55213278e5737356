/*
 * Declares a UI refresh delegate and the windows a user can be sent to.
 */
using UnityEngine;

namespace zalsario
{
	public delegate void UpdateUI();

	public enum WINDOW_DESTINATION
	{
		SHOP,
		QUEST,
		SMALL_ADS,
		MAIN
	}

}
