namespace zalsario
{
	public class RegistrationView : PopUpView
	{
		public UIInput input;

		public RegistrationView()
		{
			popUpType = POPUP_TYPE.REGISTRATION;
		}

		public void Submit()
		{
			LanteviaPluginView.Instance.SendSMSToNumber (input.value);
		}
	}
}
