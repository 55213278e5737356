/*
 * Runs on LoadCharacterSignal, which CleanUpCommand sends after each round. Its only effect is to
 * dispatch StartTimerSignal for the next round.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario
{
public class LoadCharacterCommand : Command
{

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject context { get; set; }

		[Inject]
		public StartTimerSignal startTimerSignal { get; set; }

		public override void Execute()
		{
			startTimerSignal.Dispatch();
		}
    }

}
