/*
 * Signal carrying a mood-result string, which GameManagerMediator subscribes to but ignores.
 */
using zalsario;
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario {
	public class OnSendMoodResultSignal:Signal<string> {
		public OnSendMoodResultSignal()
			: base() {
		}
	}
}
