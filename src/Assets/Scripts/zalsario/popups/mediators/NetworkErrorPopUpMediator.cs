namespace zalsario
{
	public class NetworkErrorPopUpMediator : PopUpMediator<NetworkErrorPopUpView>
	{
		public static POPUP_TYPE lastPopupType = POPUP_TYPE.NONE;

		[Inject]
		public LoadPopUpSignal loadPopUpSignal { get; set; }

		protected override void UnloadWindow()
		{
			base.UnloadWindow ();
			// try again with the popup that failed
			if (lastPopupType != POPUP_TYPE.NONE)
			{
				loadPopUpSignal.Dispatch (lastPopupType, false);
			}
		}
	}
}
