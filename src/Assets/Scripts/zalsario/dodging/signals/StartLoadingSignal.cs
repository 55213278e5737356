using strange.extensions.signal.impl;

namespace zalsario
{
	public class StartLoadingSignal : Signal
	{
		public StartLoadingSignal ()
		{

		}
	}
}
