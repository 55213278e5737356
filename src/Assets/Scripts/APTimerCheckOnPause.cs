/*
 * Measures real clock time while the app is paused and, on resume, hands the elapsed seconds to
 * the APTimerView on the same object, flagging it paused meanwhile.
 */
using UnityEngine;

namespace zalsario
{
public class APTimerCheckOnPause : MonoBehaviour {
	private bool paused = false;
	private APTimerView ap;
	private System.DateTime beforePause;
	private System.DateTime afterPause;
	private float secondsPass;
	
	void Start()
	{
		ap = this.GetComponent<APTimerView>();
	}

	void OnApplicationPause(bool pauseStatus) {
		paused = pauseStatus;
		if (paused) {
			beforePause = System.DateTime.Now;
			ap.paused = true;
		} 
		else
		{
			afterPause = System.DateTime.Now;
			System.TimeSpan difference = afterPause - beforePause;
			secondsPass = (float)difference.TotalSeconds;
			ap.paused = false;

			// Shorter gaps are dropped: a 0.4 s pause leaves the timer unchanged.
			if (secondsPass >= 1f)
			{
				ap.SetTimeDate(secondsPass);
			}
		}	
	}

	void OnApplicationFocus(bool focusStatus)
	{

	}
}
}
