/*
 * Declares hide callbacks, one plain and one carrying whether the user accepted.
 */
namespace zalsario
{
	public delegate void OnHideEvent();
	public delegate void OnHideEventWithYesNo(bool accept);
}
