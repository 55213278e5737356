/*
 * Runs when StartSignal fires in the quest UI context and only dispatches the finished-loading UI
 * signal with false.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario {
	public class QuestUIStartCommand : Command {
		[Inject (ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
		[Inject] public FinishedLoadingUIContextSignal finishedLoadingUIContext {
			get;
			set;
		}

		public override void Execute() {
			finishedLoadingUIContext.Dispatch(false);
		}
	}
}
