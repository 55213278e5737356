/*
 * Signal with one string; GameManagerMediator forwards it to the view's OnRefresh.
 */
using zalsario;
using strange.extensions.signal.impl;

namespace zalsario {
	public class OnRefreshSignal:Signal<string> {
		public OnRefreshSignal()
			: base() {
		}
	}
}
