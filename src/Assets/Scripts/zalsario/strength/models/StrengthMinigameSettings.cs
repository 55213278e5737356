/*
 * Mutable state for the strength minigame that mediators read and write through
 * IStrengthMinigameSettings: countdown time, arrow angle, pause and stop flags, distances, score
 * and points. The properties are plain auto-properties with no checks, so nothing limits their
 * ranges.
 */
namespace zalsario
{
	public class StrengthMinigameSettings : IStrengthMinigameSettings
	{
		public float time { get;set;}//timer

		public bool startTimer { get; set; }

		public float arrowRotation {get;set;}

		public float forceLeft { get; set; }

		public bool onFlag {get;set;}

		public int score {get;set;}

		public bool paused {get;set;}

		public float xCoordinate { get;set;}

		public bool dispatchedOnce	{get;set;}

		public bool shouldStartDeterminingResult{get;set;}

		public float timeToWaitForResults{get;set;}

		public bool stopArrow { get; set; }

		public float distance { get; set; }

		public float totalDistance { get;set; }

		public float initialDistance {get;set;}

		public float personLocation { get; set; }

		public float treeLocation { get; set; }

		public int points { get; set; }

		public int pointsPerRound { get; set; }
	}
}
