namespace zalsario
{
	public class MysteryBoxView : PopUpView
	{
		public MysteryBoxView()
		{
			popUpType = POPUP_TYPE.MYSTERY_BOX;
		}
	}
}
