/*
 * Signal carrying an integer score, which GameManagerMediator hands to its view.
 */
using zalsario;
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario {
	public class OnSendScoreSignal:Signal<int> {
		public OnSendScoreSignal()
			: base() {
		}
	}
}
