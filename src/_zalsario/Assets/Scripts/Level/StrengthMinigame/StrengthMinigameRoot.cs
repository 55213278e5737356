/*
 * Creates the strength minigame's context from this view as soon as Unity wakes the object.
 */
using strange.extensions.context.impl;

namespace zalsario
{
	public class StrengthMinigameRoot : ContextView
	{

		void Awake()
		{
			context = new StrengthMinigameContext(this);
		}
	}
}
