/*
 * Counts the minigame time down in the shared settings and shows it on this object's label.
 * StartTimer arms the countdown, and Update subtracts frame time until zero, then dispatches
 * GameHasEndedSignal once. A skip zeroes time, score and points and ends the game at once.
 * dispatchedOnce keeps the end signal to one dispatch until StartTimer clears it.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

namespace zalsario
{
    public class TimerMediator : Mediator
    {

        [Inject]
        public TimerView view { get; set; }

        [Inject]
        public IStrengthMinigameSettings gameSettings { get; set; }

        [Inject]
        public StartTimerSignal startTimerSignal { get; set; }

        [Inject]
        public TimerHasEndedSignal timerHasEndedSignal { get; set; }

        [Inject]
        public CleanUpSignal cleanUpSignal { get; set; }

        [Inject]
        public GameHasEndedSignal gameHasEndedSignal { get; set; }

        [Inject]
        public OnSkipMinigameSignal skipMiniGame { get; set; }

        [Inject]
        public MinigameScoreValueSignal minigameScoreValue { get; set; }

        bool dispatchedOnce;

        public override void OnRegister()
        {
            view.updateTimerSignal.AddListener(UpdateTimer);
            startTimerSignal.AddListener(StartTimer);
            dispatchedOnce = false;
            skipMiniGame.AddListener(SkipMiniGame);
        }

        public override void OnRemove()
        {
            view.updateTimerSignal.RemoveListener(UpdateTimer);
            startTimerSignal.RemoveListener(StartTimer);
            skipMiniGame.RemoveListener(SkipMiniGame);

        }

        
        public void UpdateTimer()
        {
            UILabel label = this.gameObject.GetComponent<UILabel>();
            // "F2" gives two decimals, e.g. 12.3456 shows as "Time Remaining : 12.35".
            label.text = "Time Remaining : " + gameSettings.time.ToString("F2");
        }
        

        public void StartTimer()
        {
            dispatchedOnce = false;
            view.startTimer = true;
        }

        void Update()
        {
            if (view.startTimer && gameSettings.time > 0.0f)
            {
                // Time.deltaTime is scaled, so a timeScale of 0 freezes the countdown.
                gameSettings.time -= Time.deltaTime;
            }

            // This check ignores startTimer, so a time already at zero ends the game on the first
            // frame without StartTimer.
            if (gameSettings.time <= 0.0f && !dispatchedOnce)
            {
                // Clamping hides the last frame's overshoot, e.g. -0.013 shows as 0.00.
                gameSettings.time = 0.0f;
                Debug.Log("TIME IS UP!");
                gameHasEndedSignal.Dispatch();
                dispatchedOnce = true;

            }
        }

        private void SkipMiniGame()
        {
            view.ReceiveSkipSignal();

             gameSettings.time = 0.0f;            
            gameSettings.score = 0;
            gameSettings.points = 0;
            gameHasEndedSignal.Dispatch();
            // Setting the flag stops Update from sending the end signal again when it sees time at
            // zero.
            dispatchedOnce = true;
        }
    }
}
