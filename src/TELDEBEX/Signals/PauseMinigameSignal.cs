/*
 * Carries a pause flag, which CircleMediator passes to the view's OnPause.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class PauseMinigameSignal : Signal<bool> {
	}
}
