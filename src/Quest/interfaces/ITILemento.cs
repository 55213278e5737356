/*
 * Declares a quest stage's state: normal, or one of three special events.
 */
using UnityEngine;

namespace zalsario
{
	public enum QUEST_STAGE_STATE 
	{
		NORMAL,
		SPECIAL_EVENT_DROP_ITEM,
		SPECIAL_EVENT_2X_EXP,
		SPECIAL_EVENT_HALF_AP
	}
}
