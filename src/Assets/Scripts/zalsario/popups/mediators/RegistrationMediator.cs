namespace zalsario
{
	public class RegistrationMediator : PopUpMediator<RegistrationView>
	{
	}
}
