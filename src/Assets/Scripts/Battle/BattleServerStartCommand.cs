/*
 * Command run when StartSignal is dispatched through BattleServerContext; it receives the battle
 * config by injection, and its Execute performs no action.
 */
using strange.extensions.command.impl;

namespace zalsario
{
	public class BattleServerStartCommand : Command
	{
		[Inject]
		public IBattleConfig battleConfig { get; set; }
		
		public BattleServerStartCommand ()
		{
			
		}
		
		public override void Execute ()
		{
			
		}	
	}
}
