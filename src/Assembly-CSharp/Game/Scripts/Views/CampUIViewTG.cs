using strange.extensions.mediation.impl;

namespace zalsario
{
	// The camp's buttons; rest asks RestCritterCommand (through RestCritterSignal) to rest the active critter; a training
	// button (one a stat, while canTrain) sets the stat and the active critter to train and enters the training.
	public class CampUIViewTG : View
	{
		public static bool canTrain = true;
		public static bool isRest;

		[Inject]
		public IPlayer player { get; set; }

		[Inject]
		public RestCritterSignal restCritter { get; set; }

		[Inject]
		public IMinigameConfig minigameConfig { get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransition { get; set; }

		public void OnClickRest()
		{
			if (!HasActiveCritter())
			{
				return;
			}
			isRest = true;
			canTrain = false;
			restCritter.Dispatch(player.critters[player.activeCritterIndex].name);
		}

		public void OnClickTrain(string stat)
		{
			if (!canTrain || !HasActiveCritter())
			{
				return;
			}
			minigameConfig.statToTrain = stat;
			minigameConfig.critterToTrain = player.critters[player.activeCritterIndex];
			enterSceneTransition.Dispatch("training", false);
		}

		bool HasActiveCritter()
		{
			return player.activeCritterIndex >= 0 && player.activeCritterIndex < player.critters.Length;
		}
	}
}
