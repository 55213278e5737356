/*
 * Creates the quest UI context in Start, passing this view as its context view.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario {
	public class QuestUIBootstrap : ContextView
	{
		void Start() {
			context = new QuestUIContext(this);
		}

		public QuestUIBootstrap() : base() {
		}
	}
}
