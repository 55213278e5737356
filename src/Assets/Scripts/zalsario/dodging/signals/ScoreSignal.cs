using strange.extensions.signal.impl;

namespace zalsario
{
	public class ScoreSignal : Signal<int>
	{
		public ScoreSignal ()
		{

		}
	}
}
