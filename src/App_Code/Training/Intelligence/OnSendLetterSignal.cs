/*
 * Signal carrying a letter string plus the sending button's GameObject, dispatched by
 * ButtonMediator.
 */
using zalsario;
using UnityEngine;
using strange.extensions.signal.impl;


namespace zalsario {
	public class OnSendLetterSignal:Signal<string, GameObject> {
		public OnSendLetterSignal()
			: base() {
		}
	}
}
