/*
 * Mediator that builds the friend-progress pictures once, by calling the view's init as soon as
 * the view is registered.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

namespace zalsario {
	public class QuestWorldFriendProgDisplayMediator : Mediator {

        [Inject]
        public QuestWorldFriendProgDisplayView view { get; set; }
		
		public override void OnRegister() {
			view.init();
		}
		
		public override void OnRemove() {
		}
	}
}
