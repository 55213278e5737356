/*
 * Once the battle contexts have loaded, sends the pre-load signal; the injected config and battle
 * manager are not used here.
 */
using UnityEngine;

using strange.extensions.command.impl;

namespace zalsario
{
	public class FinishedLoadingBattleContextsCommand : Command
	{
		[Inject]
		public IBattleConfig battleConfig { get; set; }

		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public PreLoadBattleSignal preLoadBattleSignal { get; set; }

		public override void Execute()
		{
			preLoadBattleSignal.Dispatch();
		}
	}
}
