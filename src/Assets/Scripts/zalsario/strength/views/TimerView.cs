/*
 * Fires updateTimerSignal every frame so the mediator refreshes the label. On skip, it stops the
 * MinigameTimerView on scoreProgress and logs a warning if there is none.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
    public class TimerView : View
    { 
        internal Signal updateTimerSignal = new Signal();

        internal bool startTimer;

        public GameObject scoreProgress;


        void Update()
        {
            updateTimerSignal.Dispatch();
        }

        public void ReceiveSkipSignal()
        {
            // scoreProgress must be assigned in the inspector, because GetComponent on an
            // unassigned field throws before the null check.
            MinigameTimerView timer = scoreProgress.GetComponent<MinigameTimerView>();



            if (timer != null)
                timer.StopTimer();
            else
                Debug.LogWarning("MinigameTimerView not found");
        }
    }
}
