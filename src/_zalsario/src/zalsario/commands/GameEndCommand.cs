/*
 * Runs on EndMinigameTimerSignal. It turns the total points into a MINIGAME_RESULT grade using the
 * minigame's value ranges and sends the grade out on MinigameFinalScoreSignal. Any score outside
 * the great and good ranges grades as OK, including scores below both.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
	public class GameEndCommand : Command
	{

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public MinigameFinalScoreSignal scoreSignal { get; set; }

		[Inject]
		public IMinigame minigame { get; set; }

		public override void Execute()
		{
			OnScoreDispatch(gameSettings.points);
		}

		public void OnScoreDispatch(float score)
		{
			// When the total distance is zero, the score becomes 5 no matter how many points were
			// collected.
			if(gameSettings.totalDistance == 0)
                score = 5;

			MINIGAME_RESULT minigameStatus;

			// The great range is tested first, so a score inside both ranges grades GREAT. Both
			// ends of each range are inclusive: with a great range of 100 to 200, a score of 200
			// is GREAT and 201 goes on to the good test.
			if (score >= minigame.greatValMin && score <= minigame.greatValMax)
			{
				minigameStatus = MINIGAME_RESULT.GREAT;
			}

			else
				if (score >= minigame.goodValMin && score <= minigame.goodValMax)
				{
					minigameStatus = MINIGAME_RESULT.GOOD;
				}

				else
				{
					minigameStatus = MINIGAME_RESULT.OK;
				}

			Debug.Log("SCORE FROM ACTUAL MINIGAME" + minigameStatus);
			scoreSignal.Dispatch(minigameStatus);
		}
	}
}
