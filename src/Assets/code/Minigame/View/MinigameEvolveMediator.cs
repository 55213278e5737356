using strange.extensions.mediation.impl;

namespace zalsario
{
	public class MinigameEvolveMediator : Mediator
	{
		[Inject]
		public MinigameEvolveView view { get; set; }
	}
}
