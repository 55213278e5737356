using strange.extensions.command.impl;

namespace zalsario {
	public class FinishedLoadingContextsCommand : Command {
		[Inject]
		public IPlayer player { get; set;}

		[Inject("Networking")]
		public INetworking networking { get; set;}

		public override void Execute () {
			if (networking.isConnected) {
				networking.UpdatePlayer(player, null);
			} else if (Networking.staticIsGuest) {
				networking.UpdateGuestPlayer(player);
			}
		}
	}
}
