/*
 * Carries the stat to train and the critter to train for a minigame.
 */
using UnityEngine;

namespace zalsario {
	public interface IMinigameConfig
	{

		string statToTrain { get; set; }

		Critter critterToTrain { get; set; }
	}
}
