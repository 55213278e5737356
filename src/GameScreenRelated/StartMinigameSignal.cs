/*
 * Two signal types: one carries a string and a Critter, the other carries nothing.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class StartMinigameSignal : Signal<string, Critter>{}
	public class StartMinigameRoundSignal : Signal { }
}
