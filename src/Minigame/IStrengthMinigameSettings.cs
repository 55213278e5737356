/*
 * Contract for the mutable state of a strength minigame round: timer and pause flags, arrow
 * rotation and stop flag, distances and positions, and score and points counters. It declares only
 * read-write properties and no methods.
 */
namespace zalsario
{
	public interface IStrengthMinigameSettings
	{
		float time {
			get; set;
		}
		bool startTimer {
			get; set;
		}
		float arrowRotation {
			get; set;
		}

		float forceLeft {
			get; set;
		}
		bool onFlag {
			get; 
			set;
		}

		int score {
			get; set;
		}

		bool paused {
			get; 
			set;
		}

		float xCoordinate {
			get; set;
		}
		bool dispatchedOnce {
			get; set;
		}

		bool shouldStartDeterminingResult {
			get; set;
		}
		float timeToWaitForResults {
			get; set;
		}

		bool stopArrow {
			get; set;
		}
		float distance {
			get; set;
		}

		float totalDistance {
			get; set;
		}

		float initialDistance {
			get; set;
		}
		float personLocation {
			get; set;
		}
		float treeLocation {
			get; set;
		}

		int points {
			get; set;
		}

		int pointsPerRound {
			get; set;
		}
	}
}
