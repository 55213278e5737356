/*
 * Signal carrying a word string, dispatched by GameManagerMediator's SendWord.
 */
using zalsario;
using strange.extensions.signal.impl;

namespace zalsario {
	public class OnSendWordSignal:Signal<string> {
		public OnSendWordSignal()
			: base() {
		}
	}
}
