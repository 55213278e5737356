/*
 * Measures how long the application stayed paused and, on resume, hands the elapsed seconds to the
 * sibling MaxAPTimerView while switching its paused flag on and off.
 */
using UnityEngine;
using System;

namespace zalsario
{
public class MaxAPTimerCheckOnPause : MonoBehaviour {
    bool paused;
    MaxAPTimerView ap;
    DateTime beforePause, afterPause;
    float secondsPass;

    // Use this for initialization
    void Start () 
	{
        ap = GetComponent<MaxAPTimerView>();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;

        if(paused)
        {
            beforePause = System.DateTime.Now;
            ap.paused = true;
        }
        else
        {
            afterPause = System.DateTime.Now;
            TimeSpan val = afterPause - beforePause;
            secondsPass = (float)val.TotalSeconds;
            ap.paused = false;

            // Gaps under one second are ignored; e.g. a 0.4 s pause leaves the timer untouched,
            // while 90.2 s is passed on as 90.2.
            if(secondsPass >= 1)
            {
                ap.SetTimeDate(secondsPass);
            }
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
    }
}
}
