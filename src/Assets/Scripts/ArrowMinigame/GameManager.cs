/*
 * Runs a three-round punch minigame in which a rotating arrow's angle, frozen when the timer runs
 * out, sets a leftward force applied once to the character. A round is won if RedLine.onLine is
 * still true three seconds after the character has been punched and the timer is at zero. Each
 * result bumps roundCount, and while that is at most 3 the round flags newGame, which Rise reads
 * to reset the character. A two-second Cleaning coroutine then rebuilds the line and punchee. At
 * roundCount 4 the final score and retry button show.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public GameObject LoseLabel;
	public GameObject WinLabel;
	public GameObject UpButton;
	public GameObject line;
	public GameObject Character;
	public GameObject finalScore;
	public GameObject RetryButton;
	public GameObject Arrow1;
	public GameObject Punchee;
	public GameObject TapToStart;

	Object taptostart;
	bool startGame;
	public static bool newGame = false, winRound;
	bool stopRotating;
	bool rotate = true, doneWaiting, roundDone, startCleaning, goHit, alreadyHit;
	public static int winCount;
	public int roundCount;
	public float arrowRotation;

	Timer timer;
	Rigidbody2D rigidbody2d;
	float forceLeft;
	Rise riseScript;


	Object cloneline, punchee;



	void Start(){

		roundCount = 1; //new game start at round 1
		punchee = Instantiate(Punchee)as GameObject;
		// The target line spawns at a random x and a fixed y each round, so its position changes
		// between rounds.
		cloneline = Instantiate(line, new Vector3(Random.Range(0.7f,-1.1f),0.9007354f,0), Quaternion.identity);
		timer = GetComponent<Timer>();
		timer.RemainingTime = 10f;
		startGame = true;
		Arrow1.transform.rotation = Quaternion.identity;
	}

	// Update is called once per frame
	void Update () {
		Debug.Log(forceLeft);
		arrowRotation = Arrow1.transform.localEulerAngles.z; //rotate and get z axist of arrow mini game

		// localEulerAngles.z is in [0, 360), so the arrow sweeps one degree per frame only while
		// strictly between 0 and 180.
		if(arrowRotation > 0 && arrowRotation < 180) //control the rotation of arrow
		{
			rotate = true;
		}
		else
		{
			rotate = false;
		}

		if(rotate && !stopRotating)
		{
			Arrow1.transform.Rotate(0,0,-1);
		}
		else
		{
			Arrow1.transform.Rotate(0,0,0);
		}

		// These checks use the angle sampled before this frame's rotation: angles from 179 upward
		// take -20 degree steps, e.g. 185 becomes 165 and rejoins the sweep, and anything above
		// 350 snaps to zero.
		if(arrowRotation <= 180 && arrowRotation >= 179)
		{
			Arrow1.transform.Rotate(0,0,-20);
		}

		if(arrowRotation > 180)
		{
			Arrow1.transform.Rotate(0,0,-20);
		}

		if(arrowRotation > 350)
		{
			Arrow1.transform.rotation = Quaternion.identity;
		}



		if(startGame)
		{
			Debug.Log("TAP TO START GAME");
			timer.RemainingTime = 10f;
			startGame = false;
		}

		// Both branches only start the wait; the win or lose decision is made later from
		// doneWaiting and RedLine.onLine.
		if(timer.RemainingTime <= 0 && !RedLine.onLine && Rise.punched && !doneWaiting) //logic for determining winning and losing
		{
			StartCoroutine("WaitForResult", 3);
			
		}
		else if(timer.RemainingTime <= 0 && RedLine.onLine && Rise.punched && !doneWaiting)
		{
			StartCoroutine("WaitForResult", 3);
			
		}
			
		if(doneWaiting && !RedLine.onLine && !roundDone  && !newGame) //GAME OVER LABEL
		{
			Debug.Log("YOU LOST");
			// Stopping by name only affects coroutines started by name, which is how WaitForResult
			// is started.
			StopCoroutine("WaitForResult");
			LoseLabel.SetActive(true);
			winRound = false;
			roundDone = true;
			roundCount ++;
			// New rounds are only queued through round 3; the fourth increment leaves roundCount
			// at 4 for the final-score check below.
			if(roundCount<=3)
			{
				newGame = true;
				startCleaning = true;
			}
		}
		else if(doneWaiting && RedLine.onLine && !roundDone && !newGame) //VICTORY LABEL
		{
			Debug.Log("YOU WON");
			StopCoroutine("WaitForResult");
			WinLabel.SetActive(true);
			winCount++;
			winRound = true;
			roundDone = true;
			roundCount ++;
			if(roundCount<=3)
			{
				newGame = true;
				startCleaning = true;
			}
		}

		if(startCleaning)
		{
			StartCoroutine("Cleaning", 2);
			startCleaning = false;
		}

		if(roundCount == 4) //FINAL SCORE
		{
			finalScore.SetActive(true);
			RetryButton.SetActive(true);
		}

		// alreadyHit makes the punch apply once per round; cleanUp clears it for the next round.
		if(alreadyHit)
		{

		}
		else
		{
			if(timer.RemainingTime <= 0)
			{
				timer.RemainingTime = 0f;
				// Example: an arrow frozen at 45 degrees gives a force of 180 to the left.
				forceLeft = arrowRotation * 4; //the force applied to the character
				stopRotating = true;
				goHit = true;

			}

			if(goHit)
			{
				Debug.Log("START COROUTINE HIT");
				Hit(forceLeft);

			}
		}


	}

	/// <summary>
	/// Hides both result labels, destroys this round's line and punchee clones, and resets every
	/// per-round flag so the update logic starts fresh.
	/// </summary>
	public void cleanUp() //destroys every game objects that is being used in this script to prepare for a new game
	{
		WinLabel.SetActive(false);
		LoseLabel.SetActive(false);
		Destroy(cloneline);
		Destroy(punchee);
		StopCoroutine("Hit");
		stopRotating = false;
		doneWaiting = false;
		roundDone = false;
		startCleaning = false;
		goHit = false;
		alreadyHit = false;
		rotate = true;
		Character.GetComponent<Rigidbody2D>().isKinematic = false;
	}

	public void startGameAgain() //reinitialize to start a new game
	{
		if(roundCount <= 3)
		{
		cloneline = Instantiate(line, new Vector3(Random.Range(0.7f,-1.1f),0.9007354f,0), Quaternion.identity);
		punchee = Instantiate(Punchee)as GameObject;
		UpButton.SetActive(true);
		timer.RemainingTime = 10f;
		}

	}

	public void DisableTapToStart()
	{
		Debug.Log("GAME STARTED");
		TapToStart.SetActive(false);
	}

	public void startTime()
	{
		Time.timeScale = 1f;
	}


	/// <summary>
	/// Resets the round and score counters, then reuses cleanUp and startGameAgain; setting newGame
	/// makes Rise move the character back.
	/// </summary>
	public void Retry()
	{
		cleanUp();
		TapToStart.SetActive(true);
		roundCount = 1; //reinitialize the round
		newGame = true;
		finalScore.SetActive(false);
		WinManager.score = 0;
		winCount = 0;
		RetryButton.SetActive(false);
		startGameAgain();
		roundDone = false;
		startGame = true;
		stopRotating = false;
	}

	private void Hit(float forcingLeft) //the method that hits the character
	{
		Debug.Log("PUNCHING");
		Character.GetComponent<Rigidbody2D>().AddForce(Vector3.left*forcingLeft);
		alreadyHit = true;
	}

	/// <summary>
	/// Sets doneWaiting after the given seconds, which releases the win and lose checks in Update.
	/// </summary>
	private IEnumerator WaitForResult(int seconds)
	{
		Debug.Log("WAITING FOR RESULT...");
		yield return new WaitForSeconds(seconds);
		doneWaiting = true;
		Debug.Log("DONE WAITING");
	}

	/// <summary>
	/// The delay leaves the result label visible for the given seconds before the round is torn
	/// down and rebuilt.
	/// </summary>
	private IEnumerator Cleaning(int seconds)
	{
		yield return new WaitForSeconds(seconds);
		Debug.Log("CLEANING...");
		cleanUp();
		TapToStart.SetActive(true);
		startGameAgain();
		roundDone = false;
		startGame = true;
		stopRotating = false;

	}



}
