/*
 * Carries the stat name and critter chosen for a minigame between commands.
 */
using UnityEngine;

using strange.extensions.context.api;

namespace zalsario {
	public class MinigameConfig : IMinigameConfig
	{
		public string statToTrain {get;set;}
		public Critter critterToTrain {get;set;}
	}
}
