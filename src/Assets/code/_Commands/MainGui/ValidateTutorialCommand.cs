using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
	public class ValidateTutorialCommand : strange.extensions.command.impl.Command {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set;}

		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set;}

		public override void Execute () {
			string playerPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

			if (PlayerPrefs.HasKey(playerPrefix + "isTutorialFinished")) {
				gameSettingsModel.isTutorialFinished = PlayerPrefs.GetString(playerPrefix + "isTutorialFinished").Equals("true");
			} else {
				gameSettingsModel.isTutorialFinished = contextView.GetComponent<MainBootstrap>().isTutorialFinished;
			}
		}
	}
}
