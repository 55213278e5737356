/*
 * Contract for quest progress held as a jagged int array. It also holds per-friend progress
 * entries that can be found, added or updated, and it receives its quest manager through Init.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	public interface IQuestConfig
	{
		int[][] progress 							  { get; set; }
		List<IFriendQuestProgress> friendsProgress 	  { get; set; }

		void Init(IQuestManager questManager);
		Vector2 GetLastSavedCurrentStage();
		void VerifyAndFixProgress(IPlayer player);
		void AddOrUpdateFriendProgress(IFriendQuestProgress fqp);
		int FindFriendProgress(IFriendQuestProgress fqp);
	}

}
