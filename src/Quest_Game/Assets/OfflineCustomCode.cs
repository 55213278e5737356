using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace zalsario
{
	// clears the progress kept on the device (guest player, timers, cached player and achievements); a tutorialClearState other than 0 clears the tutorial too
	public static class OfflineCustomCode
	{
		public static void ClearOfflineGamePrefs(int tutorialClearState)
		{
			foreach (string key in new[] { "player", "APTime", "PPTime", "loginUserAPTimer", "loginUserPPTimer", "maxAPTime", "maxAPTimer" })
			{
				PlayerPrefs.DeleteKey(GuestData.GuestDataPrefix + key);
				PlayerPrefs.DeleteKey(key);
			}
			ObscuredPrefs.DeleteKey(Networking.SEC_PLAYER_PREFS_PLAYER);
			ObscuredPrefs.DeleteKey(Networking.SEC_PLAYER_PREFS_ACHIEVEMENTS);
			if (tutorialClearState != 0)
			{
				PlayerPrefs.DeleteKey("TutorialStatus");
				PlayerPrefs.DeleteKey(GuestData.GuestDataPrefix + "TutorialStatus");
			}
			PlayerPrefs.Save();
		}
	}
}
