/*
 * Runs one round of the falling-ball minigame. FallBalls loads the ball prefab, hides the
 * countdown, clears the static gameOver flag and reports the starting score. Update then spawns a
 * ball at a random x between the two clip transforms whenever spawnTime reaches spawnInterval,
 * picking spawnSpeed1, 2 or 3 as the round's elapsed time passes pickUpSpeed1 and pickUpSpeed2.
 * OnPlayerCollide counts a mistake and lowers the running score, and OnStationaryCritter drops a
 * slow ball right above the critter. OnPlayerGameOver turns the mistake count into a final score
 * sent through signalScore.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using JsonFx.Json;
using strange.extensions.signal.impl;

namespace zalsario{
	public class FallingBallsManagerView : View{
		
		/// <summary>
		/// Static, so every instance shares it; it starts true so Update spawns nothing until
		/// FallBalls clears it.
		/// </summary>
		public static bool gameOver = true;
		
		public GameObject root;
		public GameObject scrlbl;
		public GameObject retrybtn;
		public GameObject parentCritter;
		
		public float pickUpSpeed1;
		public float pickUpSpeed2;
		public float spawnSpeed1;
		public float spawnSpeed2;
		public float spawnSpeed3;
		/// <summary>
		/// Defaults to 0, so the first Update after FallBalls spawns a ball at once, since
		/// spawnTime is always &gt;= 0.
		/// </summary>
		private float spawnInterval;
		
		private float spawnTime;
		/// <summary>
		/// Seconds elapsed in the round, used to choose the spawn interval; it is cleared only in
		/// OnPlayerGameOver.
		/// </summary>
		private float speedUpSpawn;
		
		public int maxScore;
		public int timeSpeed;
		public int scorePerSecond;
		
		private int score;
		private int mistakesCount;
		
		
		private GameObject ball;
		private GameObject ball1;
		
		public Transform clipUpLeft;
		public Transform clipUpRight;
		
		public GameObject scoreprogress;
		
		private GameObject countdownTimer;

		public UILabel mistakesLabel;
		
		public List<GameObject> bouncingBalls = new List<GameObject>();
		
		/// <summary>
		/// Share of maxScore lost per hit, sent along with each collision update.
		/// </summary>
		private float scoreVal = 1f;

		internal Signal<int> signalScore = new Signal<int>();
		
		internal Signal<float, float> minigameScoreVal = new Signal<float, float>();
		
		private bool isMinigameStarted;
		/// <summary>
		/// Running score in maxScore units: it starts at maxScore and drops by 4.5 per hit, e.g.
		/// 100, 95.5, 91.
		/// </summary>
		private float scoreValNotDecimal;
		
		internal void OnPause(bool isPaused){
			if(isPaused){
         		// With timeScale 0, Time.deltaTime is 0, so Update's spawn timers stop along with
         		// physics.
         		Time.timeScale = 0f;
			}
			else{
				Time.timeScale = 1f;
			}
		}
		
		internal void FallBalls(){

			ball = Resources.Load("Prefabs/ball1") as GameObject;

			countdownTimer = GameObject.FindGameObjectWithTag("CountdownTag");
			
			if(countdownTimer != null){
				countdownTimer.SetActive(false);				
			}

			spawnTime = 0;
			gameOver = false;
			isMinigameStarted = true;
			scoreValNotDecimal = maxScore;
			
			// This local shadows the field, so the start dispatch always sends 0 with the full
			// score, e.g. (0, 100) for maxScore 100.
			float scoreVal = 0;
			
		
			minigameScoreVal.Dispatch(scoreVal, scoreValNotDecimal);
		}
		
		internal void OnPlayerCollide(Transform collided){
			mistakesCount++;
			mistakesLabel.text = string.Empty + mistakesCount;
			
			//do score
            collided.transform.GetChild(0).gameObject.SetActive(true);
			// Moving child 0 to the ball's parent keeps it alive when the ball object itself is
			// destroyed.
			collided.transform.GetChild(0).transform.parent = collided.parent;
			
			// For example, maxScore 45 gives 0.1 per hit. A maxScore of 0 gives float infinity,
			// not an exception.
			scoreVal = 4.5f/maxScore;
			
			scoreValNotDecimal -= 4.5f;
			
			minigameScoreVal.Dispatch(scoreVal, scoreValNotDecimal);
		}
		
		
		internal void OnPlayerGameOver(){
			gameOver = true;
			// For example, maxScore 100, scorePerSecond 10 and 3 mistakes give 70; enough mistakes
			// make it negative.
			score = maxScore - mistakesCount * scorePerSecond;
            signalScore.Dispatch(score);
			// Counters are cleared after dispatching so the next round starts fresh.
			mistakesCount = 0;
			speedUpSpawn = 0;
			Debug.Log("Game Over");
		}
		
		private void Update(){
			if(!gameOver){
				spawnTime += Time.deltaTime;
				speedUpSpawn += Time.deltaTime;
				
				if(spawnTime >= spawnInterval){
					// If FallBalls has not loaded the prefab, no ball is made, but the timer below
					// still resets.
					if(ball != null){
						ball1 = Instantiate(ball) as GameObject;
						Utilities.ChangeLayersRecursively(ball1, "player");
						// x is random across the span of the two clip points; y comes from the
						// left clip and z from the right.
						ball1.transform.position = new Vector3(Random.Range(clipUpLeft.position.x, clipUpRight.position.x), clipUpLeft.position.y, clipUpRight.position.z);
						ball1.transform.parent = root.transform;
						// Scale is set after parenting under root, so 60 is relative to root.
						ball1.transform.localScale = new Vector3(60, 60, 1);
					}


					// For example, with pickUpSpeed1 10 and pickUpSpeed2 20, spawnSpeed1 applies
					// for the first 10 s, spawnSpeed2 up to 20 s, then spawnSpeed3. The new
					// interval takes effect for the next spawn.
					if(speedUpSpawn >= 0 && speedUpSpawn <= pickUpSpeed1){
						spawnInterval = spawnSpeed1;
					}
					if(speedUpSpawn > pickUpSpeed1 && speedUpSpawn <= pickUpSpeed2){
						spawnInterval = spawnSpeed2;
					}
					if(speedUpSpawn > pickUpSpeed2){
						spawnInterval = spawnSpeed3;
					}
				
					// Entries are only ever added here; nothing in this class removes them.
					bouncingBalls.Add(ball1);
					spawnTime = 0f;
				}
			}
		}

		internal void OnStationaryCritter(){
			// isMinigameStarted is set by FallBalls and never cleared here, so this works after
			// any round has begun.
			if(isMinigameStarted){
				ball1 = Instantiate(ball) as GameObject;
				Utilities.ChangeLayersRecursively(ball1, "player");
				// This gives parentCritter's world position when it is a direct child of this
				// object.
				Vector3 position = transform.TransformPoint(parentCritter.transform.localPosition.x, parentCritter.transform.localPosition.y, parentCritter.transform.localPosition.z);
				ball1.transform.position = new Vector3(position.x, clipUpLeft.position.y, clipUpRight.position.z);
				ball1.transform.parent = root.transform;
				ball1.transform.localScale = new Vector3(60, 60, 1);
				
				FallingScript fallingscript = ball1.GetComponent<FallingScript>();
				
				// Equal bounds make FallingScript's Random.Range return exactly 0.005. Start runs
				// after Instantiate returns, so these values are already set when the force is
				// chosen.
				fallingscript.maxSpeed = 0.005f;
				fallingscript.minSpeed = 0.005f;
			}
			
			
		}
		
		public void ReceiveSkipSignal(){
			// Skipping stops the progress timer and reports a score of 0 in place of a computed
			// one.
			scoreprogress.GetComponent<MinigameTimerView>().StopTimer();
            signalScore.Dispatch(0);
		}
	}
}
