/*
 * Unity component that, on Start, creates a BattleServerContext with itself as the context view.
 */
using strange.extensions.context.impl;

namespace zalsario
{
	public class BattleServerBootstrap : ContextView
	{
		public BattleServerBootstrap ()
		{
		}
		
		void Start()
		{
			context = new BattleServerContext (this);
		}
	}
}
