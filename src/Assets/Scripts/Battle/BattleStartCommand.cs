/*
 * Bound to StartSignal in BattleContext, it pauses the ticker by dispatching true, then dispatches
 * false on the finished-loading UI signal; the injected context view, settings model and battle
 * config are not read.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
	public class BattleStartCommand : strange.extensions.command.impl.Command
	{
		public BattleStartCommand()
		{
			
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public IGameSettingsModel gameSettingsModel 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public IBattleConfig battleConfig 
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public TickerPausedSignal tickerPausedSignal
		{ 
			get; 
			set; 
		}
		
		[Inject]
		public FinishedLoadingUIContextSignal finishedLoadingUIContext
		{ 
			get; 
			set; 
		}
		
		public override void Execute()
		{		
			tickerPausedSignal.Dispatch(true);
			finishedLoadingUIContext.Dispatch(false);
		}
		
	}
}
