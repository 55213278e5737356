/*
 * Connects the pre-battle countdown view to the battle. On registration it starts the view and
 * waits for endTweenSignal, then dispatches EndBattleCountdownSignal and destroys its own object.
 * During the tutorial it also moves the tutorial to its next status.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
    public class BattleUICountdownMediator : Mediator
    {
        [Inject]
        public BattleUICountdownView view { get; set; }

        [Inject]
        public EndBattleCountdownSignal endBattleCountdownSignal { get; set; }

        [Inject]
        public IBattleConfig battleConfig { get; set; }

        [Inject]
        public IGameSettingsModel gameSettings { get; set; }

        [Inject]
        public ShowAssistantSignal showAssistant { get; set; }

        [Inject]
        public HideAssistantSignal hideAssistant { get; set; }

        [Inject]
        public IAssistant assistant { get; set; }

        [Inject]
        public ITutorial tutorial { get; set; }

        public override void OnRegister()
        {
            view.init();
            view.endTweenSignal.AddListener(EndCountdown);
        }

        /// <summary>
        /// The dispatch goes out before this object is removed.
        /// </summary>
        private void EndCountdown()
        {
			endBattleCountdownSignal.Dispatch();

            MonoBehaviour.Destroy(gameObject);

            // Moves the tutorial from BATTLE2_TO to BATTLE_END_2 only while the tutorial is
            // unfinished. Destroy takes effect at frame end, so this step still runs.
            if ( gameSettings.isTutorialFinished == false && tutorial.tutorialStatus == TUTORIAL_STATUS.BATTLE2_TO ) {
                tutorial.tutorialStatus = TUTORIAL_STATUS.BATTLE_END_2;
            }
        }

        /// <summary>
        /// Unsubscribes from the assistant's HideEvent first, so each subscription fires once, then
        /// hides the assistant and restarts the intro.
        /// </summary>
        private void OnBattleTutorial()
        {
            assistant.HideEvent -= OnBattleTutorial;
            hideAssistant.Dispatch();
            view.init();
        }

        public override void OnRemove()
        {
            view.endTweenSignal.RemoveListener(EndCountdown);
        }
    }
}
