using strange.extensions.command.impl;

namespace zalsario {
	public class FinishedLoadingNetworkCommand : Command {
		[Inject]
		public IGameSettingsModel gameSettings { get; set;}

		[Inject]
		public StartMainMenuSignal startMainMenuSignal { get; set;}

		public override void Execute () {
			gameSettings.isNetworkLoaded = true;
			// a named player's main menu was started once its achievements loaded; a guest's starts here
			if (Networking.staticIsGuest) {
				startMainMenuSignal.Dispatch();
			}
		}
	}
}
