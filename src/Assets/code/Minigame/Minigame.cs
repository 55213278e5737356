/*
 * Shared data for the current minigame: the critter and stat being trained, the score type, and
 * the threshold values for each grade. MinigameContext binds it as a cross-context singleton.
 */
namespace zalsario
{
	public class Minigame : IMinigame 
	{
		public Minigame() { }

		public Critter critterToTrain {get;set;}
		public string statToTrain {get;set;}

		public MINIGAME_SCORE_TYPE minigameScoreType { get; set; }

		public float greatValMin { get; set; }

		public float greatValMax { get; set; }

		public float goodValMin { get; set; }

		public float goodValMax { get; set; }

		public float okValMin { get; set;}
	}

}
