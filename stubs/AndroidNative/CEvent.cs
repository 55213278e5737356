// Stand-in for Android Native's event object (UnionAssets.FLE.CEvent): the event a data event handler receives.
namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;
	}
}
