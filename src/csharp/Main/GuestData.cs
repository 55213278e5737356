using System;
using UnityEngine;

namespace zalsario
{
	//this class stores the guest player data to be used for guest users
	public class GuestData : IGuestData
	{
		public GuestData ()
		{
		
		}

		/// <summary>
		/// Every guest key is stored under this prefix. Any new guest key must also be added to
		/// DeleteGuestPlayerPrefs or it survives the cleanup.
		/// </summary>
		public static readonly string GuestDataPrefix = "Guest_";

		//we make a function to delete the data whenever the user verified that he does not want to login anymore (or he was already logged in)
		public static void DeleteGuestPlayerPrefs ()
		{
			PlayerPrefs.DeleteKey (GuestDataPrefix + "TutorialStarted");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "TutorialStatus");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isFeedingTutorialFinished");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isRestingTutorialFinished");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isEnergyFull");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "FullEnergyTime");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "SadTime");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "FatTime");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "RanTime");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "userNeym");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "sessId");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isSad");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isRanAway");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "player");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "isTutorialFinished");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "lastPlayerUpdateTime");
			PlayerPrefs.DeleteKey (GuestDataPrefix + "lastAPUpdateTime");
		}
		
		/// <summary>
		/// Gets the tutorial finished.
		/// </summary>
		/// <returns><c>true</c>, if tutorial finished was gotten, <c>false</c> otherwise.</returns>
		public static bool GetTutorialFinished ()
		{	
			if (PlayerPrefs.HasKey (GuestDataPrefix + "isTutorialFinished")) {
				// Only the exact lowercase "true" counts, so a value like "True" stored through
				// SetTutorialFinished reads as false.
				if (PlayerPrefs.GetString (GuestDataPrefix + "isTutorialFinished").Equals ("true"))
					return true;
			} else {
				// The first read with no key stores "false", so the key exists after this call.
				PlayerPrefs.SetString (GuestDataPrefix + "isTutorialFinished", "false");
			}
			return false;
		}

		/// <summary>
		/// Sets the tutorial finished.
		/// </summary>
		public static void SetTutorialFinished (string val)
		{		
			PlayerPrefs.SetString (GuestDataPrefix + "isTutorialFinished", val);
		}

		//saves last update ap time
		//this is used as initializer for update function
		public static void SaveLastAPUpdateTime ()
		{
			// Stored as text because PlayerPrefs has no long setter.
			string lastAPUpdateTS = Utilities.GetUTCTimeStampNow().ToString();
			PlayerPrefs.SetString (GuestDataPrefix + "lastAPUpdateTime", lastAPUpdateTS);
		}


		//function to compute for guest ap
		public static int UpdateGuestPlayerAP (IPlayer player)
		{
			if (PlayerPrefs.HasKey (GuestDataPrefix + "lastAPUpdateTime")) {
				int originalAP = player.actionPoints;

				// A stored value that is not integer text makes Convert throw.
				long lastUpdateTS = Convert.ToInt64 (PlayerPrefs.GetString (GuestDataPrefix + "lastAPUpdateTime"));
				long currentUTCTimeStamp = Utilities.GetUTCTimeStampNow ();
				double timeDifference = (currentUTCTimeStamp - lastUpdateTS);
				float totalSeconds = Convert.ToSingle (timeDifference);
			
				// Whole intervals only. If SECONDS_PER_AP_GAIN were 300, then 1000 seconds would
				// give 3 points. A negative difference floors below zero and lowers the result.
				// The stored time is not advanced here.
				int unitsGained = Mathf.FloorToInt (totalSeconds / Player.SECONDS_PER_AP_GAIN);
				// Capped at MAX_AP plus the player's bonus. An AP value already above that cap
				// comes back lowered to it.
				return Mathf.Min (Player.MAX_AP + player.maxAPBonus, originalAP + unitsGained);
			} else {
				//otherwise, just return player ap
				return player.actionPoints;
			}
		}
	}
}
