namespace zalsario
{
	public class JoinNowPopUpView : PopUpView
	{
		public void CheckSubscriptionStatus()
		{
			LanteviaPluginView.Instance.VerifySubscriptionStatus ();
		}
	}
}
