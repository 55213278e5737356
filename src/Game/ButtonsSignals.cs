/*
 * Two signal types: one carries a string array, the other carries nothing.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class CommonUIButtonsToDisplaySignal : Signal<string[]>
	{
	}

	public class BackButtonCommonSignal : Signal
	{
	}
}
