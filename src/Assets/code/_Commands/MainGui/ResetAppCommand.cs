/*
 * Forwards the reset to the MainBootstrap component, which the injected context view object must
 * carry.
 */
using strange.extensions.context.api;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
	public class ResetAppCommand : strange.extensions.command.impl.Command {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set;}
		
		public override void Execute () {
			contextView.GetComponent<MainBootstrap>().ResetApp();
		}
	}
}
