using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class APTimerView : View
	{
		private int timer;
		private float currentTime;
		public UILabel apTimerLbl;
		public bool paused;
		internal Signal updateNotif = new Signal();
		private static string PlayerTimerPrefsName = string.Empty;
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
		long remainingTime;
		int secondsPassed;
		bool runOnce;

		protected override void Start()
		{
			runOnce = false;
			timer = gameSettings.remainingTime;
			base.Start();
		}
		
		private void Update()
		{
			if(player != null && !paused)
			{
				if(!player.playerName.Equals(string.Empty) || Networking.staticIsGuest)
				{
					if(player.actionPoints < Player.MAX_AP)
					{
						currentTime += Time.deltaTime;
						//decrement every interval
						if(currentTime >= 1)
						{
							timer--;
							currentTime = 0;
							
							if(timer == 0)
							{
								int ap = player.IncreaseActionPoints(1);
								
								if(!Networking.staticIsGuest)
								{
									networking.UpdatePlayer(player, OnUpdatePlayer);
								}
								else
								{
									networking.UpdateGuestPlayer(player);
									OnUpdatePlayer(string.Empty,string.Empty);
								}
								
								if(ap >= Player.MAX_AP)
								{
									updateNotif.Dispatch();
								}
								
								playerDataUpdated.Dispatch();
								
								timer = Player.SECONDS_PER_AP_GAIN;
							}
						}
						else if(timer < 0)
						{	//secure the timer value to avoid unnecessary calculation
							timer = Player.SECONDS_PER_AP_GAIN;
						}
					}
					else
					{	//secure the timer value to avoid unnecessary calculation
						timer = Player.SECONDS_PER_AP_GAIN;
					}
					
					UpdateAPTimer();
				}
			}
		}
		
		internal void UpdateAPTimer()
		{
			int min = Mathf.FloorToInt(timer / 60f);
			int sec = Mathf.FloorToInt(timer - (min * 60));
			
			string timeStr = string.Format("{0:0}:{1:00}", min, sec);
			
			apTimerLbl.text = timeStr;
			
			fractionalTimeRemaining = timer;
		}
		
		internal void OnShowApTimer()
		{
			if(!runOnce)
			{
				GetServerTime();
				runOnce = true;
			}
			
			apTimerLbl.color = new Color(0.6745098f,0.9882353f,1f,1f);
		}
		
		// covers the timer while a tutorial covers the common UI
		public void CoverAPTimer(bool cover)
		{
			apTimerLbl.enabled = !cover;
		}

		internal void OnHideAPTimer()
		{
			apTimerLbl.color = new Color(1f,1f,1f,0f);
		}
		
		public void SetTimeDate(float secondsPass)
		{				
			float maximumAPTimer = Player.SECONDS_PER_AP_GAIN * Player.MAX_AP;
			
			if(secondsPass >= maximumAPTimer || string.IsNullOrEmpty(player.playerName))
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
					/ Player.SECONDS_PER_AP_GAIN);
				
				int ap = player.IncreaseActionPoints(1 + equivTmp);
				
				networking.UpdatePlayer(player, OnUpdatePlayer);
				
				if(ap >= Player.MAX_AP)
				{
					updateNotif.Dispatch();
					player.actionPoints = Player.MAX_AP;
					timer = Player.SECONDS_PER_AP_GAIN;
				}
				else
				{
					int remainder = Player.SECONDS_PER_AP_GAIN 
						- Mathf.Abs(notifTimerVal % Player.SECONDS_PER_AP_GAIN);
					
					Debug.Log("newAPTimer " + remainder);
					
					timer = remainder;
					
					Debug.Log("remaining AP secs: " + timer);
				}
			}
			
			playerDataUpdated.Dispatch();
		
			currentTime = 0;
			paused = false;
		
			UpdateAPTimer();
		}
		
		private void OnUpdatePlayer(string result, object data)
		{
			Debug.Log ("success player increase ap saved, ap now: " + player.actionPoints);
			SavePlayerAPTimerProgress ();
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
		
			
			if(PlayerPrefs.HasKey(GetPlayerTimerPrefsName()))
			{
				try
				{
					string dump = PlayerPrefs.GetString( GetPlayerTimerPrefsName () );
				}
				catch(System.Exception)
				{
					SavePlayerAPTimerProgress ();
				}
			}
			else
			{
				SavePlayerAPTimerProgress ();
			}
			
			try
			{
				remainingTime = currentTimeFromServer - System.Convert.ToInt64( PlayerPrefs.GetString( GetPlayerTimerPrefsName ()) );
			}
			catch(System.Exception)
			{
				remainingTime = 0;
			}
			
			secondsPassed = (int)remainingTime;
	
			if(player.actionPoints < Player.MAX_AP)
			{
				int savedAPTime = 0;
				
				if(Networking.staticIsGuest)
				{
					savedAPTime = PlayerPrefs.HasKey(GuestData.GuestDataPrefix + "APTime") ? PlayerPrefs.GetInt(GuestData.GuestDataPrefix + "APTime") : 0;
				}
				else
				{
					savedAPTime = PlayerPrefs.HasKey("APTime") ? PlayerPrefs.GetInt("APTime") : 0;
				}
				
				int newTimer = savedAPTime - secondsPassed % Player.SECONDS_PER_AP_GAIN;
				gameSettings.remainingTime = newTimer;
			}
			else
			{
				gameSettings.remainingTime = Player.SECONDS_PER_AP_GAIN;
			}
			
			apTimerLbl.color = new Color(0.6745098f,0.9882353f,1f,1f);
			
			if(gameSettings.remainingTime <= 0)
			{
				gameSettings.remainingTime = Player.SECONDS_PER_AP_GAIN - secondsPassed % Player.SECONDS_PER_AP_GAIN;
				player.IncreaseActionPoints( secondsPassed / Player.SECONDS_PER_AP_GAIN );
				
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
	
			timer = gameSettings.remainingTime;	
			paused = false;
		}

		protected void OnApplicationPause()
		{
			BackupTimerProgress ();
		}
	
		protected void OnApplicationQuit()
		{
			if(NetworkingOnlineTicker.IsInitialized)
			{
				BackupTimerProgress ();
			}
			else
			{
				Debug.LogWarning("quitting app, but online ticker is not yet initialized,skipping backup of ap timer");
			}
		}

		public void OnApplicationReset()
		{
			BackupTimerProgress ();
		}

		public static void SetPlayerTimerPrefsName(IPlayer prefPlayer, bool isGuest = false)
		{
			if(!isGuest)
			{
				PlayerTimerPrefsName = "loginUserAPTimer";
			}
			else
			{
				PlayerTimerPrefsName = GuestData.GuestDataPrefix + "loginUserAPTimer";
			}
		}

		//returns the corresponding key for player timer prefs
		protected static string GetPlayerTimerPrefsName()
		{
			return PlayerTimerPrefsName;
		}

		protected static void SavePlayerAPTimerProgress()
		{
			string onlinePlayerPrefsPath = GetPlayerTimerPrefsName();
			
			if(!string.IsNullOrEmpty(onlinePlayerPrefsPath))
			{
				PlayerPrefs.SetString(GetPlayerTimerPrefsName(), NetworkingOnlineTicker.runningServerTime.ToString());
				PlayerPrefs.Save();
			}
		}

		protected void BackupTimerProgress()
		{
			//save server time in player prefs
			SavePlayerAPTimerProgress();
			
			//record player current ap info
			if(Networking.staticIsGuest)
			{
				PlayerPrefs.SetInt(GuestData.GuestDataPrefix + "APTime", timer);
			}
			else
			{
				PlayerPrefs.SetInt("APTime", timer);
			}
			
		}
	}
}
