using UnityEngine;

namespace zalsario {
	public class QuestLoadFriendsCommand : Command {
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
		[Inject("Networking")] public INetworking networking { get; set; }
		[Inject] public IQuestConfig questConfig { get; set; }
		[Inject] public FinishedLoadingFriendQuestProgressSignal flfqps { get; set; }

		/// <summary>
		/// This flag limits the number of FB friend fetches.
		/// </summary>
		private static bool fbFriendLoadinProgress = false;

		public override void Execute() {
		}
	}
}
