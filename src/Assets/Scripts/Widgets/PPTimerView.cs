/*
 * Counts down to the next PvP point, adds points when the countdown runs out and shows the
 * remaining time as minutes and seconds. Update ticks the countdown once per accumulated second
 * while the player is below the maximum and not paused. SetTimeDate and OnGetServerTime catch up
 * on time spent away. Catch-up relies on a server timestamp and the remaining timer, which
 * BackupTimerProgress saves in PlayerPrefs on pause, quit or reset, under keys that differ for
 * guests. Each point gain is pushed to the networking layer and announced through
 * playerDataUpdated.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class PPTimerView : View
	{
		/// <summary>
		/// Seconds until the next point, seeded in Start from gameSettings.remainingPPTime.
		/// </summary>
		private int timer;
		/// <summary>
		/// Frame time accumulated toward the next one-second tick.
		/// </summary>
		private float currentTime;
		public UILabel ppTimerLbl;
		public bool paused;
		internal Signal updateNotif = new Signal();
		/// <summary>
		/// PlayerPrefs key for the saved server timestamp, set by SetPlayerTimerPrefsName;
		/// SavePlayerPPTimerProgress writes nothing while it is null or empty.
		/// </summary>
		private static string PlayerTimerPrefsName = string.Empty;
		/// <summary>
		/// Static copy of the timer, refreshed on every UpdatePPTimer call.
		/// </summary>
		public static float fractionalTimeRemaining = 0f;

		#region Injects
		[Inject]
		public IPlayer player { get; set; }
		[Inject]
		public IGameSettingsModel gameSettings { get; set; }
		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
		[Inject("Networking")]
		public INetworking networking { get; set; }
		#endregion

		public long currentTimeFromServer;
		long remainingPPTime;
		int secondsPassed;
		/// <summary>
		/// Makes OnShowPpTimer fetch the server time only on its first call.
		/// </summary>
		bool runOnce;

		protected override void Start()
		{
			runOnce = false;
			timer = gameSettings.remainingPPTime;
			base.Start();
		}
		
		private void Update()
		{
			if(player != null && !paused)
			{
				// Counting runs only once the player has a name, or when playing as a guest.
				if(!player.playerName.Equals(string.Empty) || Networking.staticIsGuest)
				{
					if(player.pvpPoints < Player.MAX_PP)
					{
						currentTime += Time.deltaTime;
						//decrement every interval
						if(currentTime >= 1)
						{
							timer--;
							currentTime = 0;
							
							if(timer == 0)
							{
								// IncreasePvpPoints returns the new total, which decides whether
								// the full notification is sent.
								int pp = player.IncreasePvpPoints(1);
								
								if(!Networking.staticIsGuest)
								{
									networking.UpdatePlayer(player, OnUpdatePlayer);
								}
								else
								{
									networking.UpdateGuestPlayer(player);
									// Guests are saved without a callback, so OnUpdatePlayer is
									// called directly to store the timestamp.
									OnUpdatePlayer(string.Empty,string.Empty);
								}
								
								if(pp >= Player.MAX_PP)
								{
									updateNotif.Dispatch();
								}
								
								playerDataUpdated.Dispatch();
								
								timer = Player.SECONDS_PER_PP_GAIN;
							}
						}
						else if(timer < 0)
						{	//secure the timer value to avoid unnecessary calculation
							timer = Player.SECONDS_PER_PP_GAIN;
						}
					}
					else
					{	//secure the timer value to avoid unnecessary calculation
						// At the maximum the timer is held at a full interval, so counting
						// restarts from full once a point is spent.
						timer = Player.SECONDS_PER_PP_GAIN;
					}
					
					UpdatePPTimer();
				}
			}
		}
		
		internal void UpdatePPTimer()
		{
			// For example, timer 125 gives min 2 and sec 5, shown as 2:05.
			int min = Mathf.FloorToInt(timer / 60f);
			int sec = Mathf.FloorToInt(timer - (min * 60));
			
			string timeStr = string.Format("{0:0}:{1:00}", min, sec);
			
			ppTimerLbl.text = timeStr;
			
			fractionalTimeRemaining = timer;
		}
		
		internal void OnShowPpTimer()
		{
			if(!runOnce)
			{
				GetServerTime();
				runOnce = true;
			}
			
			ppTimerLbl.color = new Color(0.6745098f,0.9882353f,1f,1f);
		}
		
		internal void OnHidePPTimer()
		{
			ppTimerLbl.color = new Color(1f,1f,1f,0f);
		}
		
		/// <summary>
		/// Catches up for secondsPass seconds away. It does nothing if the player has no name, if
		/// the time away covers SECONDS_PER_PP_GAIN times MAX_PP or more, or before the online
		/// ticker is ready. For example, with timer 100, currentTime 0 and 250 seconds away,
		/// notifTimerVal is 150 and timer becomes -150. So 1 + 150 / SECONDS_PER_PP_GAIN points are
		/// added, and the new timer is SECONDS_PER_PP_GAIN minus (150 mod that interval).
		/// </summary>
		public void SetTimeDate(float secondsPass)
		{				
			float maximumPPTimer = Player.SECONDS_PER_PP_GAIN * Player.MAX_PP;
			
			if(secondsPass >= maximumPPTimer || string.IsNullOrEmpty(player.playerName))
			{
				return;
			}
			
			if(!NetworkingOnlineTicker.IsInitialized)
			{
				Debug.Log("online ticker not yet initialized, returning from notification pause return function");
				return;
			}
			
			currentTime += Mathf.RoundToInt(secondsPass);
			int notifTimerVal = Mathf.FloorToInt(Mathf.Abs(timer - currentTime));
			
			timer -= (int)currentTime;
			
			if(timer <= 0)
			{
				//duration pass the timer also in agreement to a notification pause time
				int equivTmp = Mathf.FloorToInt(Mathf.Abs(notifTimerVal) 
					/ Player.SECONDS_PER_PP_GAIN);
				
				int pp = player.IncreasePvpPoints(1 + equivTmp);
				
				networking.UpdatePlayer(player, OnUpdatePlayer);
				
				if(pp >= Player.MAX_PP)
				{
					updateNotif.Dispatch();
					// Reaching the maximum clamps pvpPoints to MAX_PP and resets the timer to a
					// full interval.
					player.pvpPoints = Player.MAX_PP;
					timer = Player.SECONDS_PER_PP_GAIN;
				}
				else
				{
					int remainder = Player.SECONDS_PER_PP_GAIN 
						- Mathf.Abs(notifTimerVal % Player.SECONDS_PER_PP_GAIN);
					
					Debug.Log("newPPTimer " + remainder);
					
					timer = remainder;
					
					Debug.Log("remaining PP secs: " + timer);
				}
			}
			
			playerDataUpdated.Dispatch();
		
			currentTime = 0;
			// Clears paused so Update resumes counting from the new timer.
			paused = false;
		
			UpdatePPTimer();
		}
		
		private void OnUpdatePlayer(string result, object data)
		{
			Debug.Log ("success player increase pp saved, pp now: " + player.pvpPoints);
			SavePlayerPPTimerProgress ();
			SuccessSave (result, data);
		}
		
		private void SuccessSave(string result, object data)
		{
			
		}
		
		//request for current time
		protected void GetServerTime()
		{
			//unused result and data parameters
			OnGetServerTime(string.Empty, NetworkingOnlineTicker.runningServerTime);
		}
		
		//callback for the current time request
		protected void OnGetServerTime(string result, object data)
		{
			//record level timer running
			currentTimeFromServer = (long)data;
		
			
			// If no timestamp is stored yet, or reading it throws, the current server time is
			// stored, which makes the elapsed time below 0.
			if(PlayerPrefs.HasKey(GetPlayerTimerPrefsName()))
			{
				try
				{
					string dump = PlayerPrefs.GetString( GetPlayerTimerPrefsName () );
				}
				catch(System.Exception)
				{
					SavePlayerPPTimerProgress ();
				}
			}
			else
			{
				SavePlayerPPTimerProgress ();
			}
			
			try
			{
				// Elapsed seconds since the stored server time; a stored value that cannot be
				// parsed as a long gives 0.
				remainingPPTime = currentTimeFromServer - System.Convert.ToInt64( PlayerPrefs.GetString( GetPlayerTimerPrefsName ()) );
			}
			catch(System.Exception)
			{
				remainingPPTime = 0;
			}
			
			secondsPassed = (int)remainingPPTime;
	
			if(player.pvpPoints < Player.MAX_PP)
			{
				int savedPPTime = 0;
				
				if(Networking.staticIsGuest)
				{
					savedPPTime = PlayerPrefs.HasKey(GuestData.GuestDataPrefix + "PPTime") ? PlayerPrefs.GetInt(GuestData.GuestDataPrefix + "PPTime") : 0;
				}
				else
				{
					savedPPTime = PlayerPrefs.HasKey("PPTime") ? PlayerPrefs.GetInt("PPTime") : 0;
				}
				
				// Subtracts the part of the elapsed time that falls within the last interval. For
				// example, with an interval of 60, a saved 40 and 130 seconds elapsed give 40 - 10
				// = 30.
				int newTimer = savedPPTime - secondsPassed % Player.SECONDS_PER_PP_GAIN;
				gameSettings.remainingPPTime = newTimer;
			}
			else
			{
				gameSettings.remainingPPTime = Player.SECONDS_PER_PP_GAIN;
			}
			
			ppTimerLbl.color = new Color(0.6745098f,0.9882353f,1f,1f);
			
			if(gameSettings.remainingPPTime <= 0)
			{
				// When the saved timer has run out, the new timer is what is left of the current
				// interval, and elapsed / interval whole points are added. With an interval of 60
				// and 130 seconds elapsed, that is 50 seconds and 2 points.
				gameSettings.remainingPPTime = Player.SECONDS_PER_PP_GAIN - secondsPassed % Player.SECONDS_PER_PP_GAIN;
				player.IncreasePvpPoints( secondsPassed / Player.SECONDS_PER_PP_GAIN );
				
				if(!Networking.staticIsGuest)
				{
					networking.UpdatePlayer(player, OnUpdatePlayer);
				}
				else
				{
					networking.UpdateGuestPlayer(player);
					OnUpdatePlayer(string.Empty,string.Empty);
				}
			}
	
			timer = gameSettings.remainingPPTime;	
			paused = false;
		}

		protected void OnApplicationPause()
		{
			BackupTimerProgress ();
		}
	
		protected void OnApplicationQuit()
		{
			// The backup is skipped until the ticker is initialized, because the saved timestamp
			// is read from it.
			if(NetworkingOnlineTicker.IsInitialized)
			{
				BackupTimerProgress ();
			}
			else
			{
				Debug.LogWarning("quitting app, but online ticker is not yet initialized,skipping backup of pp timer");
			}
		}

		public void OnApplicationReset()
		{
			BackupTimerProgress ();
		}

		/// <summary>
		/// Chooses the timestamp key for a logged-in user or a guest. It must run before any save,
		/// since SavePlayerPPTimerProgress writes nothing without a key.
		/// </summary>
		public static void SetPlayerTimerPrefsName(IPlayer prefPlayer, bool isGuest = false)
		{
			if(!isGuest)
			{
				PlayerTimerPrefsName = "loginUserPPTimer";
			}
			else
			{
				PlayerTimerPrefsName = GuestData.GuestDataPrefix + "loginUserPPTimer";
			}
		}

		//returns the corresponding key for player timer prefs
		protected static string GetPlayerTimerPrefsName()
		{
			return PlayerTimerPrefsName;
		}

		protected static void SavePlayerPPTimerProgress()
		{
			string onlinePlayerPrefsPath = GetPlayerTimerPrefsName();
			
			if(!string.IsNullOrEmpty(onlinePlayerPrefsPath))
			{
				// Stores the ticker's running server time as a string, which OnGetServerTime reads
				// back with Convert.ToInt64.
				PlayerPrefs.SetString(GetPlayerTimerPrefsName(), NetworkingOnlineTicker.runningServerTime.ToString());
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Saves the timestamp and the current timer together, so the next OnGetServerTime can take
		/// the elapsed time off this timer.
		/// </summary>
		protected void BackupTimerProgress()
		{
			//save server time in player prefs
			SavePlayerPPTimerProgress();
			
			//record player current pp info
			if(Networking.staticIsGuest)
			{
				PlayerPrefs.SetInt(GuestData.GuestDataPrefix + "PPTime", timer);
			}
			else
			{
				PlayerPrefs.SetInt("PPTime", timer);
			}
			
		}
	}
}
