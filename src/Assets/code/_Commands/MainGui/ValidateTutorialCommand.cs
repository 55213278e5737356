using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
	public class ValidateTutorialCommand : strange.extensions.command.impl.Command {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set;}

		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set;}

		public override void Execute () {
			if (Networking.staticIsGuest) {
				gameSettingsModel.isTutorialFinished = GuestData.GetTutorialFinished();
			} else {
				gameSettingsModel.isTutorialFinished = contextView.GetComponent<MainBootstrap>().isTutorialFinished;
			}
		}
	}
}
