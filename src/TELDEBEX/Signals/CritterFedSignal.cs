/*
 * Declares a signal type whose dispatch carries one int to listeners.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class CritterFedSignal : Signal<int> {
	}
}
