using strange.extensions.signal.impl;

namespace zalsario
{
	public class StartGameSignal : Signal
	{
		public StartGameSignal ()
		{

		}
	}
}
