/*
 * StrangeIoC command whose constructor and Execute perform no action when it runs.
 */
using strange.extensions.command.impl;

namespace zalsario
{
	public class BattleLineupStartCommand : Command
	{
		public BattleLineupStartCommand ()
		{
		}
		
		public override void Execute ()
		{
		}
	}
}
