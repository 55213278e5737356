namespace zalsario
{
	public class VerificationPopUpMediator : PopUpMediator<VerificationPopUpView>
	{
	}
}
