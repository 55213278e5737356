/*
 * Carries the string target result that CircleMediator forwards from the view.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class SendTargetResultSignal : Signal<string> {
	}
}
