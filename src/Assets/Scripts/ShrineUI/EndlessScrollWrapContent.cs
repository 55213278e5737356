namespace zalsario
{
	// The endless token scroll's wrap: NGUI's UIWrapContent (SortBasedOnScrollMovement, WrapContent) on the scroll's item container.
	public class EndlessScrollWrapContent : UIWrapContent {}
}
