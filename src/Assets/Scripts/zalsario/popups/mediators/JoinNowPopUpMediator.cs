namespace zalsario
{
	public class JoinNowPopUpMediator : PopUpMediator<JoinNowPopUpView>
	{
	}
}
