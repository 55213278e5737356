using strange.extensions.signal.impl;

namespace zalsario
{
	public class StopMovingSignal : Signal
	{
		public StopMovingSignal ()
		{

		}
	}
}
