/*
 * View for a tap-timing minigame. init turns the object once around z, arrowSpeed degrees per
 * frame. Each RecordInput converts the current angle to a 0-100 score and checks it against the
 * next target. Pausing sets the speed to 0, and resuming restores the speed saved at init.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class BattleArrowView : strange.extensions.mediation.impl.View 
	{
		public CircleRange[] targets;
		public int numOfTargets;
		public int numOfCritHit;
		public int numOfNormHit;
		public int currTarget;
		public Vector3 arrowDir;
		public float arrowSpeed = 1;
		public float tempArrowSpeed;
		public bool tapped;
		public bool isPaused;
		public int totalScore;
		
		
		internal Signal<int> EndOfRoundSignal = new Signal<int>(); // for game handling
		internal Signal<string> TargetResultSignal = new Signal<string>(); // for feedback text on target like Critical, Normal, etc
		
		internal void init()
		{
			Debug.Log("START DIAL");
			tempArrowSpeed = arrowSpeed;
			totalScore = 0;
			arrowDir = -Vector3.forward;
			StartCoroutine(StartRound());
		}
		
		internal void RecordInput()
		{
			if (!isPaused && currTarget < numOfTargets)
			{
				float inputAngle = 0;
				
				// Example: eulerAngles.z of 90 gives 100 - RoundToInt(25) = 75, and a z of 0 gives
				// 100.
				inputAngle = 100 - UnityEngine.Mathf.RoundToInt(transform.rotation.eulerAngles.z/360*100); //Convert to score range
				CheckInputScore((int)inputAngle);
				currTarget ++;
			}
		}
		
		internal void OnPause(bool isPaused)
		{
			this.isPaused = isPaused;
			if (isPaused)
			{
				arrowSpeed = 0;
			}
			else
			{
				arrowSpeed = tempArrowSpeed;
			}
		}

		IEnumerator StartRound()
		{
			float rotation = 0;
			
			// At arrowSpeed 1 the turn takes 360 frames. While paused, rotation stops advancing
			// and the loop keeps waiting.
			while (rotation < 360)
			{
				transform.localEulerAngles = new Vector3(0, 0, rotation * arrowDir.z);
				rotation += arrowSpeed;
				yield return null;
			}
			// A perfect run replaces the summed score. It becomes 100 when every target got a
			// normal hit and 120 when every hit was also critical; the second check wins.
			if (numOfNormHit == numOfTargets)
			{
				totalScore = 100;
			}
			if (numOfCritHit == numOfTargets)
			{
				totalScore = 120;
			}
			Debug.Log ("totalScore " + totalScore);
			throw new System.Exception ("deprecated code, should not go here");
		}
		
		void CheckInputScore(int inputScore)
		{
			// An input inside the target's range adds that target's score. If it also falls inside
			// the critical range, 2 more points are added.
			if (inputScore >= targets[currTarget].startPoint && inputScore <= targets[currTarget].endPoint)
			{
				totalScore += targets[currTarget].score;
				numOfNormHit++;
				if (inputScore >= targets[currTarget].criticalStartPoint && inputScore <= targets[currTarget].criticalEndPoint)
				{
					totalScore += 2;
					numOfCritHit++;
				}
			}
		}
	}
}
