/*
 * Carries the int round score that CircleMediator forwards from the view.
 */
using strange.extensions.signal.impl;
namespace zalsario {
	public class SendRoundScoreSignal : Signal<int> {
	}
}
