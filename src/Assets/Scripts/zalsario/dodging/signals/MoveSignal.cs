using strange.extensions.signal.impl;

namespace zalsario
{
	public class MoveSignal : Signal<bool>
	{
		public MoveSignal ()
		{

		}
	}
}
