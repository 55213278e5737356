/*
 * When StartSignal fires, re-dispatches the stat and critter held in the shared minigame config
 * through StartMinigameSignal, which runs StartMinigameCommand.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
namespace zalsario
{
	public class CampMinigameStartCommand : Command
	{
		[Inject] public IInput tapInput { get; set; }
		[Inject] public IMinigameConfig minigameConfig { get; set; }
		[Inject] public StartMinigameSignal startMinigame { get; set; }

		public override void Execute()
		{
			startMinigame.Dispatch(minigameConfig.statToTrain, minigameConfig.critterToTrain);
		}
	}
}
