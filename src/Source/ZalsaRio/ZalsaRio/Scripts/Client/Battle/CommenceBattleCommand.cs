/*
 * Starts a battle round once its contexts are loaded. It refreshes the battle UI, initialises the
 * battle manager with the config and loaded assets, announces the stage start, then begins the
 * fight, in that order.
 */
using UnityEngine;

using strange.extensions.command.impl;

namespace zalsario
{
	public class CommenceBattleCommand : Command
	{
		[Inject]
		public IBattleConfig battleConfig { get; set; }

		[Inject]
		public IBattleManager battleManager { get; set; }

		[Inject]
		public IBattleAssetManager assetManager { get; set; }

		[Inject]
		public BattleStageStartSignal battleStageStartSignal { get; set; }

		[Inject]
		public BeginBattleSignal beginBattleSignal { get; set; }

		[Inject]
		public UpdateBattleUISignal updateBattleUISignal { get; set; }

		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }

		[Inject]
		public ITutorial tutorial { get; set; }

		[Inject]
		public IQuestManager questManager { get; set; }

		[Inject]
		public IPlayer player { get; set; }
		
		[Inject]
		public UnloadPreloaderSignal unloadPreloader { get; set; }

		public override void Execute()
		{
			updateBattleUISignal.Dispatch();

			battleManager.Init(battleConfig, assetManager);

			battleStageStartSignal.Dispatch();

			// Once the tutorial is finished, the quest stage is not consulted.
			if (battleConfig.isTutorialFinished)
			{
				beginBattleSignal.Dispatch();
			}
			else
			{
				// Every tutorial stage begins the battle the same way; only stage 1 first sets the
				// tutorial status to BATTLE_END_2.
				if (questManager.currentStage == 0)
				{
					beginBattleSignal.Dispatch();
				}
				else if (questManager.currentStage == 1)
				{
					tutorial.tutorialStatus = TUTORIAL_STATUS.BATTLE_END_2;

					beginBattleSignal.Dispatch();
				}
				else
				{
					beginBattleSignal.Dispatch();
				}
			}
		}
	}
}
