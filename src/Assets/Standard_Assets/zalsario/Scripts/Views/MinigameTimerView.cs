using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	/// <summary>
	/// This script is attached to each minigame's Timer Game Object
	/// </summary>
	public class MinigameTimerView : View
	{
		#region Injections
		[Inject]
		public IMinigame minigame{ get; set; }
		#endregion
		
		#region Signals
		internal Signal startMinigameTimer = new Signal();
		internal Signal endMinigameTimer = new Signal();
		#endregion
		
		#region Variables
		#region Inspector Variables
		/// <summary>
		/// For Timer UENITY GUI, this is the divider of the full value
		/// </summary>
		public float timerControl;
		
		public float minTimer;
		
		/// <summary>
		/// The specified value of time in the beginning of the minigame
		/// </summary>
		public float timer;
		
		/// <summary>
		/// This stores the specified time, and makes the reset process easier
		/// </summary>
		float timerStorage;
		#endregion
		
		#region Timer UI Components
		public UILabel clockTimer;
		public Animator timerAnim;
		private bool startTimer = false;
		
		public UIProgressBar timerProgress;
		#endregion
		
		private bool isHalfTime;
		
		private int halfTimeAnimHash;

		private bool isInitialized;
		#endregion
		
		/// <summary>
		/// This is set by the mediator, on OnStartGame() 
		/// </summary>
		internal void init()
		{
			// timerStorage keeps the starting time so the end path can restore it for the next
			// run.
			startTimer = true;
		
			timerStorage = timer;
			startMinigameTimer.Dispatch();
			halfTimeAnimHash = Animator.StringToHash("isHalfTime");

			isInitialized = true;
		}
		
		
		void Update()
		{
			if(startTimer == true)
			{
				timer -= Time.deltaTime;
				// Example: timer 30 with timerControl 60 gives a half-full bar.
				timerProgress.value = timer / timerControl;
				clockTimer.text = timer.ToString("0");

				// This check returns before the punch checks, and resets the timer to its starting
				// value.
				if(timer <= minTimer)
				{
					timerAnim.SetBool(halfTimeAnimHash, false);
					endMinigameTimer.Dispatch();
					startTimer = false;
					timer = timerStorage;
					
					if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.LIFTING)
					{
						transform.parent.GetComponentInChildren<UpButtonView>().GetComponent<Collider>().enabled = false;
					}
					return;
				}
				
				// Triggers at 10 seconds left regardless of the total time.
				if(timer <= 10 && !isHalfTime)
				{
					isHalfTime = true;
					timerAnim.SetBool(halfTimeAnimHash, true);
					
				}
				
				// In the last 0.5 s input is blocked. Above that, CANPUNCH is re-enabled each
				// frame it is found false, and for lifting the up button's collider is re-enabled
				// too.
				if(timer <= 0.5f)
				{
					UpButtonView.CANPUNCH = false;
					UpButtonView.endGame = true;
				}
				else
				{
					if(UpButtonView.CANPUNCH == false)
					{
						UpButtonView.CANPUNCH = true;

						if(minigame.minigameScoreType == MINIGAME_SCORE_TYPE.LIFTING)
						{
							transform.parent.GetComponentInChildren<UpButtonView>().GetComponent<Collider>().enabled = true;
						}
					}
				}
			}
		}
		
	
		/// <summary>
		/// Stops without dispatching endMinigameTimer. Before init, the animator hash is unset, so
		/// nothing is done.
		/// </summary>
		public void StopTimer()
		{
			if(isInitialized)
			{
				timerAnim.SetBool(halfTimeAnimHash, false);
				UpButtonView.CANPUNCH = false;
				startTimer = false;
				timer = minTimer;
				timerProgress.value = 0f;
				clockTimer.text = "0";
			}
			else
			{
				Debug.LogWarning("minigame was skipped before countdown even started, skipping timer stop");
			}
		}
	}
}
