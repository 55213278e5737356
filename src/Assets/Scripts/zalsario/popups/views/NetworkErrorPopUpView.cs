namespace zalsario
{
	public class NetworkErrorPopUpView : PopUpView
	{
		public NetworkErrorPopUpView()
		{
			popUpType = POPUP_TYPE.NETWORK_ERROR;
		}
	}
}
