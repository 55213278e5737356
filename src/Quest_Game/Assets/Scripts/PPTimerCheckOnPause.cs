using UnityEngine;

namespace zalsario
{
	public class PPTimerCheckOnPause : MonoBehaviour {

		

		void Start()
		{
		}

		void OnApplicationPause(bool pauseStatus)
		{
		}

		void OnApplicationFocus(bool focusStatus)
		{
		}
	}
}
