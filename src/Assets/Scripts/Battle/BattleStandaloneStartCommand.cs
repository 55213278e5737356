/*
 * Runs when the standalone battle context starts and asks for the main context named "battle" to
 * be loaded through LoadMainContextNewSignal.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class BattleStandaloneStartCommand : strange.extensions.command.impl.Command
	{
		public BattleStandaloneStartCommand()
		{
			
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView
		{ 
			get; 
			set; 
		}

		[Inject]
		public LoadMainContextNewSignal loadMainContextNew
		{ 
			get; 
			set; 
		}
		
		public override void Execute()
		{
			loadMainContextNew.Dispatch("battle");
		}
	}
}
