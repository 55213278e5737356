using UnityEngine;

namespace zalsario
{
	public class PPTimerCheckOnPause : MonoBehaviour {

		PPTimerView pp;
		System.DateTime beforePause;

		void Start()
		{
			pp = GetComponent<PPTimerView>();
		}

		void OnApplicationPause(bool pauseStatus)
		{
			if (pauseStatus) { beforePause = System.DateTime.Now; pp.paused = true; return; }
			float secondsPass = (float)(System.DateTime.Now - beforePause).TotalSeconds;
			if (secondsPass >= 1f) { pp.paused = false; pp.SetTimeDate(secondsPass); }
		}

		void OnApplicationFocus(bool focusStatus)
		{
		}
	}
}
