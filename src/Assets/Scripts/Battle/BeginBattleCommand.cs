/*
 * Runs when the battle countdown ends: the battle manager starts the battle first, and only then
 * is the update signal dispatched, so its listeners run after StartBattle has returned.
 */
using UnityEngine; 
using zalsario;

namespace zalsario
{
	public class BeginBattleCommand : strange.extensions.command.impl.Command
	{
		public BeginBattleCommand()
		{
			
		}
		
		[Inject]
		public IBattleManager battleManager 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public StartBattleUpdateSignal startBattleUpdateSignal
		{ 
			get; 
			set; 
		}
		
		public override void Execute()
		{
			battleManager.StartBattle();
			
			startBattleUpdateSignal.Dispatch();
		}		
	}
}
