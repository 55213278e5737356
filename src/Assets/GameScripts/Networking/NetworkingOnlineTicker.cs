/*
 * Keeps a running estimate of server time and watches for idle players in a view that persists
 * across scene loads. Setting runningServerTime stores a server timestamp together with whole
 * seconds of Time.realtimeSinceStartup, and reading it adds the seconds elapsed since then. Update
 * adds frame time to an idle counter, NGUI click and drag callbacks reset it, and reaching the
 * kickout limit dispatches playerIsInactiveSignal and pauses the ticker. Application pause and
 * focus changes set the paused flag and raise updatePlayerSignal, which the mediator handles.
 */
using UnityEngine;
using System.Collections;
using strange;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class NetworkingOnlineTicker : View
	{
		[HideInInspector]
		public INetworking networkingInstance;
		[HideInInspector]
		internal Signal<bool> tickerPausedSignal = new Signal<bool>();
		[HideInInspector]
		public NetworkingKickUserSignal networkingKickUserSignal;

		internal Signal updatePlayerSignal = new Signal();

		/// <summary>
		/// While true, Update stops adding to the idle counter; after a kickout it stays true until
		/// a pause, focus or OnTickerPause call clears it.
		/// </summary>
		private bool tickerPaused;
		/// <summary>
		/// Static, so turning it off affects every ticker instance; if it is false during Awake,
		/// the NGUI handlers are never subscribed.
		/// </summary>
		public static bool useInactivityTimer = true;
		public static float userCurrentTimeInactive = 0.0f;
		private bool inactivityTimerRunonce = true;

		public static int CHECK_NET_PLAYER_ONLINE_INTERVAL_SEC = 3600; // seconds - 1 hour
		public static int UPDATE_GAME_DATA_ONLINE_INTERVAL_SEC = 86400; // seconds - 1 day
		public static int USER_INACTIVITY_KICKOUT_TIME_SEC = 300; // seconds - 5 minutes



		[Inject] public IBattleManager battleManager {get; set;}
		[Inject] public IGameEventManager gameEventManager {get; set;}
		[Inject] public PlayerIsInactiveSignal playerIsInactiveSignal {get;set;}
		[Inject] public IGameSettingsModel gameSettings {get;set;}
		[Inject] public GUIClickedSignal guiClickedSignal {get;set;}
		
		private static bool isRunningServerTimeInitialized = false;
		public static bool IsInitialized {
			get { return isRunningServerTimeInitialized; }
		}

		static private long _runningServerTime { get; set;}
		/// <summary>
		/// Example: set to 1000 when realtimeSinceStartup is 12.7, so the delta is 13; read at 20.2
		/// it gives 1000 + 20 - 13 = 1007, since Convert.ToInt64 rounds to the nearest whole
		/// second.
		/// </summary>
		static public long runningServerTime {
			get { 
				if (isRunningServerTimeInitialized)
					return _runningServerTime + System.Convert.ToInt64(Time.realtimeSinceStartup) - realtimeSinceStartupDelta;
				else
					throw new System.Exception("online ticker class not yet initialized, please set running server time first using networking.getservertime()");
			}
			set {
				isRunningServerTimeInitialized = true;
				_runningServerTime = value;
				realtimeSinceStartupDelta = System.Convert.ToInt64(Time.realtimeSinceStartup);
			}
		}
		// stores the realtimesincetartup that accompanies the current running server time
		static public long realtimeSinceStartupDelta { get; set; } 
		
		override protected void Awake()
		{
			// Any assignment marks the time as initialized, so from Awake on the getter returns -1
			// plus elapsed seconds instead of throwing until a real server time is set.
			runningServerTime = -1;
			DontDestroyOnLoad(this);
			InitInactivityTimer();
			base.Awake();

		}

		private void InitInactivityTimer()
		{
			// The run-once flag is per instance, so each ticker subscribes its handlers a single
			// time.
			if (inactivityTimerRunonce && useInactivityTimer)
			{	
				inactivityTimerRunonce = false;
				UICamera.onClick += NGUICheckOnClick;
				UICamera.onDrag += NGUICheckOnDrag;
			}
		}

		override protected  void Start()
		{
			userCurrentTimeInactive = 0.0f;
            base.Start ();
			tickerPaused = false;
			// Requests the server time with a callback that does nothing.
			networkingInstance.GetServerTime(delegate(string result, object data){});
		}
		
		private void Update()
		{
			// Idle time only counts for the TELNOTIX corporate setting, once the tutorial is
			// finished and while the ticker is not paused.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX && !tickerPaused && useInactivityTimer &&
				gameSettings.isTutorialFinished)
			{
				// check if the player is inactive
				userCurrentTimeInactive += Time.deltaTime;
				if(userCurrentTimeInactive >= NetworkingOnlineTicker.USER_INACTIVITY_KICKOUT_TIME_SEC)
				{
					Debug.Log("PLAYER IS INACTIVE!");
					playerIsInactiveSignal.Dispatch();
					userCurrentTimeInactive = 0.0f; 
					// Pausing here stops the counter so the signal fires only once per idle
					// period.
					tickerPaused = true;
				}
			}
		}

		private void NGUICheckOnClick(GameObject go)
		{
			userCurrentTimeInactive = 0.0f; // reset the inactive time

			//dispatch guiclicked
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				guiClickedSignal.Dispatch();
			}
		}
		private void NGUICheckOnDrag(GameObject go, Vector2 pos)
		{
			userCurrentTimeInactive = 0.0f; // reset the inactive time
			//dispatch guiclicked
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				guiClickedSignal.Dispatch();
			}
		}
		
		
		private IEnumerator UpdateGameEventsAfterTicks()
		{
			yield break;
		}
		
		private IEnumerator UpdateNetPlayerInfoAfterTicks()
		{
			yield break;
		}
		
		private IEnumerator UpdateGameDataAfterTicks()
		{
			yield break;
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			updatePlayerSignal.Dispatch();
			tickerPaused = pauseStatus;
		}
		
		private void OnApplicationFocus(bool focusStatus)
		{
			updatePlayerSignal.Dispatch();
			// Losing focus pauses the ticker and regaining it resumes counting.
			tickerPaused = !focusStatus;
		}
		
		override protected void OnDestroy()
		{
			tickerPaused = true;
		}
		
		private void OnApplicationQuit()
		{
			tickerPaused = true;
		}


		public void OnTickerPause(bool boo)
		{
			tickerPaused = boo;
		}
	}
}
