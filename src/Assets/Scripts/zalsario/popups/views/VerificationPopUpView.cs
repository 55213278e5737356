namespace zalsario
{
	public class VerificationPopUpView : PopUpView
	{
		public UIInput input;

		public VerificationPopUpView()
		{
			popUpType = POPUP_TYPE.VERIFICATION;
		}

		public void Submit()
		{
			LanteviaPluginView.Instance.CheckVerificationCode (input.value);
		}
	}
}
