using strange.extensions.mediation.impl;

namespace zalsario
{
	// the evolve effect shown over a critter that grew up during training
	public class MinigameEvolveView : View
	{
	}
}
