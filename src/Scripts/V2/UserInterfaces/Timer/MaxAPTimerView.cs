/*
 * Counts down the seconds left on the player's max AP bonus and shows them as m:ss. At zero it
 * lowers max AP and saves the player to the server, or to guest storage. Pause, quit and reset
 * write the running server time and the seconds left to PlayerPrefs. The first time the timer is
 * shown, OnGetServerTime subtracts the server time that has passed since that stamp from the
 * stored seconds. SetPlayerTimerPrefsName has to run before the stamp key is needed, because an
 * empty key name makes the stamp writes do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.framework.api;
using strange.framework.impl;
using strange.extensions.pool.api;
using strange.extensions.signal.impl;

namespace zalsario {
	public class MaxAPTimerView : strange.extensions.mediation.impl.View
	{
		/// <summary>
		/// Whole seconds left. Zero means no bonus is running and the label is hidden.
		/// </summary>
		private int timer;

		/// <summary>
		/// Fractional seconds built up toward the next one-second tick.
		/// </summary>
		private float currentTime;

		public UILabel apTimerLbl;

		private static string MaxAPTimerPrefsName = string.Empty; //this must be maintained per player, to get the amount of time needed to update their maxAP.
		/// <summary>
		/// A static copy of timer, refreshed each time the label is updated.
		/// </summary>
		public static float fractionalTimeRemaining = 0f;
		/// <summary>
		/// While true, Update does not count down. SetTimeDate and OnGetServerTime clear it.
		/// </summary>
		public bool paused;

		[Inject] public IPlayer player { get; set; }
		[Inject] public IGameSettingsModel gameSettings { get; set; }
		[Inject] public PlayerDataUpdatedSignal playerDataUpdated { get; set; }
		[Inject("Networking")] public INetworking networking { get; set; }

		/// <summary>
		/// This is the time we got from the server upon the querying of the online ticker
		/// </summary>
		public long currentTimeFromServer;
		/// <summary>
		/// This is the time, in seconds, that has passed since the timer progress was last saved
		/// </summary>
		private long remainingTime;
		private int secondsPassed;
		/// <summary>
		/// Makes OnShowMaxApTimer run the server-time catch-up only once for each view instance.
		/// </summary>
		private bool runOnce;

		internal Signal updateNotif = new Signal();

		/// <summary>
		/// The label starts out transparent by way of OnHideMaxApTimer.
		/// </summary>
		protected override void Start ()
		{
			runOnce = false;
			timer = gameSettings.remainingMaxAPTime;
			OnHideMaxApTimer ();

			base.Start ();
		}

		internal void OnPlayerEnergyMaxUp()
		{
			timer = player.maxAPBonusSecsRemaining;
		}

		private void Update ()
		{
			if (player != null && !paused) {
				// Counts down only for a named player or a guest.
				if (!player.playerName.Equals(string.Empty) || Networking.staticIsGuest) {
					if (timer > 0) {
						this.currentTime += Time.deltaTime;
						// A second is counted once the built-up delta reaches 1, and the remainder
						// is dropped. For example, frames adding up to 1.02 s count one second and
						// lose 0.02 s.
						if (currentTime >= 1) {
							timer--;
							currentTime = 0;
							if (timer <= 0) {
								//reset maxAP values
								StopAPTimer();
								playerDataUpdated.Dispatch();
							}
						} else if (timer < 0) {
							StopAPTimer();
						}
					} else if (timer < 0) {
						// A negative value, such as one from OnGetServerTime, is set to zero
						// through StopAPTimer.
						StopAPTimer ();
					}
					// The label is refreshed every frame while counting is allowed, even when no
					// time is left.
					UpdateMaxAPTimer ();
				}
			}
		}

		/// <summary>
		/// Notifies, lowers max AP and saves. The guest path calls OnUpdatePlayer at once, so the
		/// server-time stamp is written on both paths. Setting timer to 0 stops further counting.
		/// </summary>
		internal void StopAPTimer(){
			updateNotif.Dispatch ();
			player.ReduceMaxAP ();
			if(!Networking.staticIsGuest){
				networking.UpdatePlayer(player, OnUpdatePlayer);
			}else{
				networking.UpdateGuestPlayer(player);
				OnUpdatePlayer(string.Empty, string.Empty);
			}
			timer = 0;
		}

		internal void UpdateMaxAPTimer ()
		{
			// For example, timer 125 gives minutes 2 and second 5, which display as "2:05".
			int minutes = Mathf.FloorToInt (timer / 60F);
			int second = Mathf.FloorToInt (timer - minutes * 60);
			
			string remaining = string.Format ("{0:0}:{1:00}", minutes, second);

			this.apTimerLbl.text = remaining;
			fractionalTimeRemaining = (float)timer;
			if (timer <= 0) {
				// The activeSelf checks mean NGUI is called only when visibility actually changes.
				if (apTimerLbl.gameObject.activeSelf) {
					NGUITools.SetActive (apTimerLbl.gameObject, false);
				}
			} else {
				if (!apTimerLbl.gameObject.activeSelf) {
					NGUITools.SetActive (apTimerLbl.gameObject, true);
				}
			}
		}

		internal void OnShowMaxApTimer ()
		{
			if(!runOnce){
				GetServerTime();
				runOnce = true;
			}
			// Showing and hiding only change the label colour. Whether the label is active at all
			// is decided by UpdateMaxAPTimer.
			apTimerLbl.color = new Color (172 / 255f, 252 / 255f, 255 / 255f, 1f);
		}

		internal void OnHideMaxApTimer ()
		{
			apTimerLbl.color = new Color (1, 1, 1, 0); 
		}

		/// <summary>
		/// Applies a block of elapsed seconds at once. It returns early if there is no player, if
		/// the block lasts the full bonus duration or more, if the player has no name, or if the
		/// ticker is not ready. For example, timer 300, currentTime 0.4 and secondsPass 100.6 round
		/// to 101, so currentTime becomes 101.4, truncates to 101, and timer ends at 199.
		/// </summary>
		public void SetTimeDate(float secondsPass){
			if (player == null) {
				return;
			}
			var MAX_TIME = Player.DEFAULT_MAX_AP_INCREASE_TIME_SECS;
			if(secondsPass >= MAX_TIME){
				return;
			}

			if(string.IsNullOrEmpty(player.playerName)){
				return;
			}

			if (!NetworkingOnlineTicker.IsInitialized) {
				Debug.Log("online ticker not yet initialized, returning from notification pause return function");
				return;
			}

			currentTime += Mathf.RoundToInt(secondsPass);

			this.timer -= (int)currentTime;
			if(this.timer <= 0){
				updateNotif.Dispatch();
				player.ReduceMaxAP();
				networking.UpdatePlayer(player, OnUpdatePlayer);
				this.timer = 0;
			}
			playerDataUpdated.Dispatch();

			this.currentTime = 0;
			this.paused = false;

			UpdateMaxAPTimer();
		}

		/// <summary>
		/// The save-completion callback. It writes the current server time as the new stamp, so the
		/// next elapsed-time calculation starts from this moment.
		/// </summary>
		private void OnUpdatePlayer(string result, object data){
			SavePlayerMaxAPTimerProgress ();
			SuccessSave(result, data);
		}

		private void SuccessSave(string result, object data){

		}

		protected void GetServerTime()
		{
			// Takes the server time cached by the online ticker instead of making a request.
			OnGetServerTime( string.Empty, NetworkingOnlineTicker.runningServerTime);
		}

		/// <summary>
		/// Calculates the max ap time remaining via the data depicted at the prefs, needing the player's unique pref name. If the player has no pref on sleep, will just save the player's pause time.
		/// </summary>
		/// <param name="result">Result.</param>
		/// <param name="data">Data.</param>
		protected void OnGetServerTime(string result, object data)
		{
			// data must be a boxed long, or the cast throws.
			this.currentTimeFromServer = (long) data;

			// Makes sure a stamp exists. On the first run the current time is stored, so the
			// elapsed time comes out as 0.
			if (PlayerPrefs.HasKey(GetPlayerTimerPrefsName())) {

				try{	
					string testDateStr =  PlayerPrefs.GetString(GetPlayerTimerPrefsName());
				}catch(Exception){
					SavePlayerMaxAPTimerProgress ();
				}

			} else {
				//save current prefs time, this is the first time
				SavePlayerMaxAPTimerProgress ();
			}
			try{
				// Elapsed seconds are the current time minus the stamp. For example, a stamp of
				// 1000 and a current time of 1600 give 600. A parse failure counts as 0.
				long previousTime = Convert.ToInt64(PlayerPrefs.GetString(GetPlayerTimerPrefsName()));
				remainingTime = currentTimeFromServer - previousTime;
			}
			catch(Exception ex){
				Debug.LogWarning("!!!! error in parsing prefs-saved time: "+ex.Message);
				remainingTime = 0;
			}

			int prefTimerVal = 0;
			// Only while a bonus is active: the stored seconds (guest or regular key) minus the
			// elapsed time. For example, 900 - 600 = 300. A missing key gives 0 - 600 = -600,
			// which Update then passes to StopAPTimer.
			if (player.maxAPBonusSecsRemaining > 0) {
				if(Networking.staticIsGuest){
					prefTimerVal = PlayerPrefs.HasKey(GuestData.GuestDataPrefix+"maxAPTime") ? PlayerPrefs.GetInt(GuestData.GuestDataPrefix+"maxAPTime") : 0;
				}else{
					prefTimerVal = PlayerPrefs.HasKey("maxAPTime") ? PlayerPrefs.GetInt("maxAPTime") : 0;
				}
				gameSettings.remainingMaxAPTime = prefTimerVal - System.Convert.ToInt32(remainingTime);
			} else {
				gameSettings.remainingMaxAPTime = 0;
			}

			apTimerLbl.color = new Color (172 / 255f, 252 / 255f, 255 / 255f, 1f);

			// The player's own remaining time is cut by the same amount before saving. The save
			// callback then re-stamps the time so that this interval is not subtracted twice.
			player.ReduceMaxAPTimeRemaining (System.Convert.ToInt32(remainingTime));
			if(!Networking.staticIsGuest){
				networking.UpdatePlayer(player, OnUpdatePlayer);
			}else{
				networking.UpdateGuestPlayer(player);
				OnUpdatePlayer(string.Empty, string.Empty);
			}
			this.timer = gameSettings.remainingMaxAPTime;
			this.paused = false;
		}

		protected void OnApplicationPause()
		{
			BackupTimerProgress ();
		}

		protected void OnApplicationQuit()
		{
			// The backup depends on the ticker's running server time, so it is skipped if the
			// ticker is not ready.
			if (NetworkingOnlineTicker.IsInitialized) {
				BackupTimerProgress ();
			} else {
				Debug.LogWarning("quitting app, but online ticker is not yet initialized,skipping backup of max ap timer");
			}
		}

		public void OnApplicationReset()
		{
			BackupTimerProgress ();
		}

		/// <summary>
		/// Sets the prefs key under which the max AP timer progress is stored.
		/// </summary>
		/// <param name="prefPlayer">Player whose timer is stored.</param>
		/// <param name="isGuest">If set to <c>true</c> is guest.</param>

		public static void SetPlayerTimerPrefsName(IPlayer prefPlayer, bool isGuest = false){
			// The key depends only on the guest flag, so every non-guest player shares the same
			// key.
			if(!isGuest){
				MaxAPTimerPrefsName = "maxAPTimer";
			}else{
				MaxAPTimerPrefsName = GuestData.GuestDataPrefix+"maxAPTimer"; 
			}
		}

		protected static string GetPlayerTimerPrefsName(){
			if(string.IsNullOrEmpty(MaxAPTimerPrefsName)){
			}
			return MaxAPTimerPrefsName;
		}

		/// <summary>
		/// Stamps the ticker's running server time as a string. Nothing is written when no key name
		/// is set.
		/// </summary>
		protected static void SavePlayerMaxAPTimerProgress(){
			string playerTimerPref = GetPlayerTimerPrefsName ();
			if(!string.IsNullOrEmpty(playerTimerPref)){
				PlayerPrefs.SetString (GetPlayerTimerPrefsName (), NetworkingOnlineTicker.runningServerTime.ToString());
				PlayerPrefs.Save ();
			}
		}

		/// <summary>
		/// Saves both the stamp and the seconds left. OnGetServerTime reads the two back and
		/// subtracts the elapsed time.
		/// </summary>
		protected void BackupTimerProgress(){
			SavePlayerMaxAPTimerProgress();

			if (Networking.staticIsGuest) {
				PlayerPrefs.SetInt(GuestData.GuestDataPrefix+"maxAPTime", timer);
			} else {
				PlayerPrefs.SetInt("maxAPTime", timer);
			}
		}
	}
}
