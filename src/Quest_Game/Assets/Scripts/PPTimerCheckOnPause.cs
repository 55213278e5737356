/*
 * Measures the wall-clock time the app spends paused and passes it to the PPTimerView on the same
 * object, marking that view paused meanwhile.
 */
using UnityEngine;

namespace zalsario
{
	public class PPTimerCheckOnPause : MonoBehaviour {

		private bool paused = false;
		private PPTimerView pp;
		private System.DateTime beforePause;
		private System.DateTime afterPause;
		private float secondsPass;

		void Start()
		{
			pp = this.GetComponent<PPTimerView>();
		}

		void OnApplicationPause(bool pauseStatus)
		{
			paused = pauseStatus;
			if (paused) {
				beforePause = System.DateTime.Now;
				pp.paused = true;
			}
			else
			{
				afterPause = System.DateTime.Now;
				System.TimeSpan difference = afterPause - beforePause;
				secondsPass = (float)difference.TotalSeconds;
				pp.paused = false;

				// Gaps under one second are dropped, so brief pauses do not move the view's timer.
				if (secondsPass >= 1f)
				{
					pp.SetTimeDate(secondsPass);
				}
			}
		}

		void OnApplicationFocus(bool focusStatus)
		{
		}
	}
}
