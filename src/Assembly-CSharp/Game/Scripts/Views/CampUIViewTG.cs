using strange.extensions.mediation.impl;

namespace zalsario
{
	// The camp's buttons; rest asks RestCritterCommand (through RestCritterSignal) to rest the active critter.
	public class CampUIViewTG : View
	{
		public static bool canTrain = true;
		public static bool isRest;

		[Inject]
		public IPlayer player { get; set; }

		[Inject]
		public RestCritterSignal restCritter { get; set; }

		public void OnClickRest()
		{
			if (player.activeCritterIndex < 0 || player.activeCritterIndex >= player.critters.Length)
			{
				return;
			}
			isRest = true;
			canTrain = false;
			restCritter.Dispatch(player.critters[player.activeCritterIndex].name);
		}
	}
}
