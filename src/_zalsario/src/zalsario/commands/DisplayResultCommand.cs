/*
 * Runs on DisplayResultSignal, which CharacterMediator dispatches once a punch has been scored. It
 * reports this round's points and the running total through MinigameScoreValueSignal, then fires
 * RoundFinishedSignal, which CleanUpCommand handles. Last, it turns the up button's collider back
 * on so the player can charge the next punch.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
    public class DisplayResultCommand : Command
    {
        [Inject]
        public IStrengthMinigameSettings gameSettings { get; set; }

        [Inject]
        public RoundFinishedSignal roundFinishedSignal { get; set; }

        [Inject]
        public GameHasEndedSignal gameHasEndedSignal { get; set; }

        [Inject]
        public MinigameScoreValueSignal minigameScoreValue { get; set; }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject context { get; set; }

        /// <summary>
        /// These hold the running total (roundScore) and this round's scaled points
        /// (computedScore), despite what their names suggest.
        /// </summary>
        float roundScore;
        float computedScore;

        public override void Execute()
        {
            roundScore = gameSettings.points;
            // Points from the last round are scaled by 1/100. For example, 12 points become 0.12.
            computedScore = ((float)gameSettings.pointsPerRound) / 100f;
            // The scaled round value goes first and the running total second.
            // CritterContainerMediator uses the same order for its opening dispatch.
            minigameScoreValue.Dispatch(computedScore, roundScore);

            roundFinishedSignal.Dispatch();

            // An object named "UpButton" with a 3D BoxCollider must exist in the scene.
            GameObject upButton = GameObject.Find("UpButton");
            upButton.GetComponent<BoxCollider>().enabled = true;
		}

    }

}
