using JsonFx.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
	public class QuestConfig : IQuestConfig
	{
		public QuestConfig()
		{
		}

		public int[][] progress { get; set; }

		public List<IFriendQuestProgress> friendsProgress { get; set;}
		
		public void Init(IQuestManager questManager)
		{
			friendsProgress = new List<IFriendQuestProgress>();
		}

		/// <summary>
		/// progress must be assigned first. break leaves only the inner loop, so this returns the
		/// first 1 in the last row that contains one, or (-1,-1) when there is none. E.g.
		/// {{1,0},{0,1,1}} gives (1,1).
		/// </summary>
		public Vector2 GetLastSavedCurrentStage()
		{
			Vector2 currentStage = new Vector2(-1,-1);
			for (int i = 0; i < progress.Length; i++)
			{
				for (int j = 0; j < progress[i].Length; j++)
				{
					if (progress[i][j] == 1)
					{
						currentStage.x = i;
						currentStage.y = j;
						break;
					}
				}
			}
			return currentStage;
		}
		
		public void VerifyAndFixProgress(IPlayer player)
		{
			if (progress == null)
			{
				throw new UnityException("Verifying/Fixing quest progress, but no progress has been assigned yet; assign progress first before verifying.");
			}
			// Afterwards progress and player.questProgress are the same array object.
			player.questProgress = VerifyAndFixQuestProgress(player.questProgress);
			progress = player.questProgress;
		}
		
		/// <summary>
		/// Unlike GetLastSavedCurrentStage, this returns the first 1 overall. E.g. {{1,0},{0,1,1}}
		/// gives (0,0). It also writes the fixed array back to friendPlayer.questProgress.
		/// </summary>
		public static Vector2 GetFBFriendProgress(IPlayer friendPlayer)
		{
			friendPlayer.questProgress = VerifyAndFixQuestProgress(friendPlayer.questProgress);
			
			for (int i = 0; i < friendPlayer.questProgress.Length; i++)
			{
				for (int j = 0; j < friendPlayer.questProgress[i].Length; j++)
				{
					if (friendPlayer.questProgress[i][j] == 1)
					{
						return new Vector2(i,j);
					}
				}
			}
			
			return new Vector2(-1, -1);
		}
		
		/// <summary>
		/// Reshapes progress to QuestLookup.StageAPCost: extra regions and stages are cut off, and
		/// missing ones are added as 0. E.g. row lengths {3,4} turn {{1,0}} into
		/// {{1,0,0},{0,0,0,0}}. The input must not be null. When the outer length already matches,
		/// the same array is changed and returned.
		/// </summary>
		public static int[][] VerifyAndFixQuestProgress(int[][] currPlayerProgress)
		{
			//First, verify if the progress array we loaded to is the same as quest lookup..
			int[][] newProgress = currPlayerProgress;
			
			if (newProgress.Length != QuestLookup.StageAPCost.Length)
			{
				//too big, too small..
				Array.Resize(ref newProgress, QuestLookup.StageAPCost.Length);
			}
			for (int i = 0; i < newProgress.Length; i++)
			{
				if (newProgress[i] == null)
				{
					newProgress[i] = new int[QuestLookup.StageAPCost[i].Length];
				}
				else
				{
					if (newProgress[i].Length != QuestLookup.StageAPCost[i].Length)
					{
						Array.Resize(ref newProgress[i], QuestLookup.StageAPCost[i].Length);
					}
				}
			}
			
			// Requires StageAPCost to have at least one stage in its first row. Values other than
			// 0 are left as they are.
			if (newProgress[0][0] == 0)
			{
				//First one isn't available..starting.
				newProgress[0][0] = 1;
			}
			
			return newProgress;
		}
		
		public void AddOrUpdateFriendProgress(IFriendQuestProgress fqp)
		{
			if (friendsProgress == null)
			{
				friendsProgress = new List<IFriendQuestProgress>();
			}
			
			// Matched on friendName. An existing entry keeps its own object and takes only the new
			// friendProgress.
			int existingFriendProgressIndex = FindFriendProgress(fqp);
			
			if (existingFriendProgressIndex >= 0)
			{
				//update
				friendsProgress[existingFriendProgressIndex].friendProgress = fqp.friendProgress;
			}
			else
			{
				//add
				friendsProgress.Add(fqp);
			}
		}
		
		/// <summary>
		/// friendsProgress and each stored friendName must be non-null. Returns the index of the
		/// first exact match, or -1.
		/// </summary>
		public int FindFriendProgress(IFriendQuestProgress fqp)
		{
			for (int i = 0; i < friendsProgress.Count; i++)
			{
				IFriendQuestProgress aFileFQP = friendsProgress[i];
				
				if (aFileFQP.friendName.Equals(fqp.friendName))
				{
					return i;
				}
			}
			
			return -1;
		}
	}
}
