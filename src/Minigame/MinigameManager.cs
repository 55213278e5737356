/*
 * Declares minigame kinds, result grades, and the score categories a minigame counts.
 */
using UnityEngine;

namespace zalsario
{
	public enum MINIGAME_TYPE {
		MINIGAME_TRACKS,
		MINIGAME_DODGE,
		NONE
	}

	public enum MINIGAME_RESULT{
		GREAT,
		GOOD,
		OK
	}
	
	public enum MINIGAME_SCORE_TYPE
	{
		NONE,
		DODGING,
		READING,
		LIFTING,
		JOGGING
	}
}
