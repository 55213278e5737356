/*
 * This class holds a friend's name, fbid string and quest progress as a Vector2. The constructor
 * sets all three, and they stay writable afterward.
 */
using UnityEngine;

namespace zalsario
{
	public class FriendQuestProgress : IFriendQuestProgress
	{
		public FriendQuestProgress(string name, string fbid, Vector2 progress)
		{
			friendName = name;
			friendFbId = fbid;
			friendProgress = progress;
		}
		
		public string friendName {get;set;}
		public string friendFbId{get;set;}
		public Vector2 friendProgress {get;set;}
	}
}
