/*
 * Loads each Facebook friend's quest progress into the quest config, then dispatches
 * FinishedLoadingFriendQuestProgressSignal once every lookup is done. Execute retains the command
 * and runs a two-step lookup per friend: the friend's net info gives a username, and that username
 * fetches the player record whose progress is stored. A shared countdown clears the static flag,
 * dispatches the signal and releases the command when the last callback reports. When offline or
 * with no friends, it dispatches at once.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.storage;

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
			NetworkingFacebook fb = networking.netFacebookInstance;
			if (fbFriendLoadinProgress) return; // the running load dispatches when done
			if (!networking.isConnected || fb.fbFriends.Count == 0) {
				flfqps.Dispatch();
				return;
			}
			fbFriendLoadinProgress = true;
			Retain();
			int pending = fb.fbFriends.Count;
			System.Action done = () => {
				// Each path through both callbacks ends in done(), so with three friends pending
				// goes 3, 2, 1, 0 and only the third call finishes.
				if (--pending > 0) return;
				fbFriendLoadinProgress = false;
				flfqps.Dispatch();
				Release();
			};
			foreach (string fbid in fb.fbFriends.ToArray()) {
				string friendFbId = fbid;
				// the friend's net info names its player; the player holds the quest progress
				networking.GetFriendFromFBID(friendFbId, friendFbId, (result, data) => {
					Storage info = data as Storage;
					if (info == null) {
						done();
						return;
					}
					string friendName = JsonFx.Json.JsonReader.Deserialize<CCNetPlayerInfo>(info.GetJsonDocList()[0].jsonDoc).username;
					networking.GetPlayer(friendName, (pResult, pData) => {
						Storage doc = pData as Storage;
						if (doc != null) {
							IPlayer friend = JsonFx.Json.JsonReader.Deserialize<Player>(doc.GetJsonDocList()[0].jsonDoc);
							questConfig.AddOrUpdateFriendProgress(new FriendQuestProgress(friendName, friendFbId, QuestConfig.GetFBFriendProgress(friend)));
						}
						done();
					});
				});
			}
		}
	}
}
