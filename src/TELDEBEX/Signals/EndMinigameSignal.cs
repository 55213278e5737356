/*
 * Declares a signal type whose dispatch carries no arguments.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class EndMinigameSignal : Signal {
	}
}
