/*
 * Declares a signal type whose dispatch carries one bool to listeners.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class TutorialHelpSignal : Signal<bool> {
	}
}
