namespace zalsario
{
	public class MysteryBoxMediator : PopUpMediator<MysteryBoxView>
	{
	}
}
