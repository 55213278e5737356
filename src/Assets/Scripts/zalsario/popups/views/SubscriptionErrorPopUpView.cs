namespace zalsario
{
	public class SubscriptionErrorPopUpView : PopUpView
	{
		public SubscriptionErrorPopUpView()
		{
			popUpType = POPUP_TYPE.SUBSCRIPTION_ERROR;
		}
	}
}
