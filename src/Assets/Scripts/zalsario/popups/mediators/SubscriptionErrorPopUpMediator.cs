namespace zalsario
{
	public class SubscriptionErrorPopUpMediator : PopUpMediator<SubscriptionErrorPopUpView>
	{
	}
}
