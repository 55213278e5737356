/*
 * Sets up a training minigame: the critter and stat to train, the scoring type, and the value
 * bounds for great, good and ok results.
 */
using UnityEngine;
namespace zalsario {
	public interface IMinigame
	{
		Critter critterToTrain { get; set; }
		
		string statToTrain { get; set; }
		
		MINIGAME_SCORE_TYPE minigameScoreType { get; set; }
		float greatValMin{ get; set; }
		float greatValMax{ get; set; }
		float goodValMin{ get; set; }
		float goodValMax{ get; set; }
		float okValMin{ get; set; }
	}
}
