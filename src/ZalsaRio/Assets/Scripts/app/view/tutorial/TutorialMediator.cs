using strange.extensions.mediation.impl;

namespace zalsario
{
	public class TutorialMediator : Mediator
	{
		[Inject] public TutorialView view { get; set; }

		public override void OnRegister ()
		{
			view.init ();
		}
	}
}
