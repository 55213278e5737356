/*
 * On registration, the view is given the injected player through init; on removal, the view's
 * DoDestroy is called.
 */
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class MultiCritterSelectionMediator : Mediator
	{
		[Inject] public MultiCritterSelectionView view { get; set; }
		[Inject] public IPlayer player { get; set; }

		public override void OnRegister ()
		{
			view.init (player);
		}

		public override void OnRemove ()
		{
			view.DoDestroy ();
		}
	}
}
