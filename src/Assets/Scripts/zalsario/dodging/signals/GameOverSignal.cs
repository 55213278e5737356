using strange.extensions.signal.impl;

namespace zalsario
{
	public class GameOverSignal : Signal
	{
		public GameOverSignal ()
		{

		}
	}
}
