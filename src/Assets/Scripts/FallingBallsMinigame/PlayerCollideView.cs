/*
 * Moves the player critter and reacts to falling balls. Input comes from the arrow keys or from
 * leftMove/rightMove flags set by OnMoveLeftRight. In normal mode, FixedUpdate pushes the
 * Rigidbody2D, capping pushes near speed 3, and mirrors the sprite to face the direction;
 * alternate mode moves the transform directly. Static lefty/righty flags, set by wall triggers,
 * block movement into a touched wall. A ball hit reports the ball, flashes the critter's color and
 * plays the hit animation. init must run first, since the movement methods return early while
 * runAnim is null.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace zalsario{
	public class PlayerCollideView : View {
		/// <summary>
		/// Static, so every instance shares it; both movement setups set it false.
		/// </summary>
		public static bool gameOver;
		
		/// <summary>
		/// True while this object overlaps the "wall1" (left) or "wall2" (right) trigger; static
		/// and shared, and cleared by setup.
		/// </summary>
		public static bool lefty = true, righty = true;
	
	    [Inject]
      	public SoundEffectSignal soundEffect {get;set;}
		internal Signal<Transform> playercollideSignal = new Signal<Transform>();
		internal Signal critterIsStationary = new Signal();
		
		internal Signal destroyFallingObject = new Signal();
		
		internal Signal<GameObject> onMoveCritterSignal = new Signal<GameObject>();
		
		public Transform rightControl;
		public Transform leftControl;
		
		public float playerSpeed;
		public float stopMoveInterval;
		
		/// <summary>
		/// Seconds spent stationary; any movement resets it, and so does each stationary dispatch.
		/// </summary>
		private float stopMoveTime;
		
		private bool leftMove;
		private bool rightMove;
		
		private bool alternateMove;
		
		private bool hitPlayer;
		/// <summary>
		/// True while facing the unflipped way: moving left flips when true, moving right flips
		/// back when false, so each direction change mirrors once.
		/// </summary>
		private bool flipOnce = true;
		private bool stopMove = true;
		
		/// <summary>
		/// Flash-cycle counter shared by the color coroutines; each hit resets it to 0.
		/// </summary>
		private int count;
		
		private Animator runAnim;
		private int isRunningHash;
		private int doHitHash;
		private int doRunHash;
		
		
		internal void init(){
			InitializePlayerCollideView();
		}
		
		public void InitializePlayerCollideView(){
			// Uses the first Animator found on this object or its children; without one, movement
			// methods exit early.
			runAnim = gameObject.GetComponentInChildren<Animator>();

			isRunningHash = Animator.StringToHash("isRunning");
			doHitHash = Animator.StringToHash("do_hit_bool");
			doRunHash = Animator.StringToHash("do_run_bool");
			
			
			PlayerMovement();
			
			
			// Each axis of the control's scale is divided by this object's scale on that axis,
			// e.g. 2 over 4 gives 0.5; a zero axis here yields infinity.
			rightControl.localScale = new Vector3(rightControl.localScale.x/ gameObject.transform.localScale.x, rightControl.localScale.y/ gameObject.transform.localScale.y, rightControl.localScale.z/ gameObject.transform.localScale.z);
			leftControl.localScale = new Vector3(leftControl.localScale.x/ gameObject.transform.localScale.x, leftControl.localScale.y/ gameObject.transform.localScale.y, leftControl.localScale.z/ gameObject.transform.localScale.z);
			
			rightControl.localPosition = new Vector3(0, 0, 0);
			leftControl.localPosition = new Vector3(0, 0, 0);
			// Starting as stopped lets the stationary timer run from the beginning.
			stopMove = true;
		}
		
		internal void OnMoveLeftRight(bool moveDir){
			if(runAnim == null) return;
			
			
			// A bool that is not true is false, so one branch always runs: true means left, false
			// means right.
			if(moveDir == true){
				leftMove =  true;
				rightMove =  false;
				
				stopMove = false;
			}
			else if(moveDir == false){
				leftMove =  false;
				rightMove =  true;
				
				stopMove = false;
			
			}
		}
		
		internal void StopMove(){
			if(runAnim == null) return;
			
			// Halves horizontal speed and zeroes vertical speed, so the critter eases off instead
			// of halting.
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x * 0.5f, 0);
			leftMove = false;
			rightMove = false;
			stopMove = true;
			
			runAnim.SetBool(isRunningHash, true);
		}

		
		private void AlternatePlayerMovement(){
			Debug.Log("ALTERNATE PLAYER MOVEMENT");
			alternateMove = true;
			lefty = false;
			righty = false;
			gameOver = false;
		}
		
		private void PlayerMovement(){
			alternateMove = false;
			lefty = false;
			righty = false;
			gameOver = false;
			stopMove = true;
		}
		
		
		/// <summary>
		/// Inside FixedUpdate, Time.deltaTime returns the fixed physics step, so the timers below
		/// count real physics time.
		/// </summary>
		void FixedUpdate(){
			if(runAnim == null) return;

			if(alternateMove == false){
			
					// When both wall flags are set, all normal-mode handling is skipped, including
					// hit animation and stationary timing.
					if(lefty == false || righty == false){
						if((leftMove == true || Input.GetKey("left")) && lefty == false){


							stopMove = false;
							// Force is added only while moving slower than 3 leftward, so speed
							// stays near 3; one step of force can still overshoot it.
							if(GetComponent<Rigidbody2D>().velocity.x >= -3){
								GetComponent<Rigidbody2D>().AddForce(-Vector2.right * playerSpeed);
							}

							// On the first left step while facing right, the critter's and both
							// controls' x scales are negated, e.g. 1 becomes -1; flipOnce keeps
							// later left steps from flipping again.
							if(flipOnce == true){
								rightControl.localScale = new Vector3(-rightControl.localScale.x, rightControl.localScale.y, rightControl.localScale.z);
								leftControl.localScale = new Vector3(-leftControl.localScale.x, leftControl.localScale.y, leftControl.localScale.z);
								
					      		gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
						      	flipOnce = false;
							}
						}
				
						if((rightMove == true || Input.GetKey("right")) && righty == false){

							stopMove = false;
							if(GetComponent<Rigidbody2D>().velocity.x <= 3){
								GetComponent<Rigidbody2D>().AddForce (Vector2.right * playerSpeed);
							}

							if(flipOnce == false){
								rightControl.localScale = new Vector3(-rightControl.localScale.x, rightControl.localScale.y, rightControl.localScale.z);
								
								leftControl.localScale = new Vector3(-leftControl.localScale.x, leftControl.localScale.y, leftControl.localScale.z);
								
				      			gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				      			flipOnce = true;
						    }
						}
				
						// hitPlayer is raised by a ball trigger and cleared 0.5 s later by
						// ResetHitCritter, so the hit animation holds that long.
						if(hitPlayer == true){
							
							if(!runAnim.GetBool(doHitHash)){
								runAnim.SetBool(doHitHash, true);
							}
						}
						else{
							// Outside a hit, the body is made non-kinematic again on every step.
							GetComponent<Rigidbody2D>().isKinematic = false;
							runAnim.SetBool(doHitHash, false);
						}
						
						if(leftMove == true || rightMove == true || Input.GetKey("left") || Input.GetKey("right")){
							
							runAnim.SetBool(doRunHash, true);
							// Sent on every physics step with input, so listeners get the event
							// repeatedly.
							onMoveCritterSignal.Dispatch(runAnim.gameObject);
							
						}
						
						// stopMove becomes true again only through StopMove or setup, so releasing
						// an arrow key alone does not start the stationary timer.
						if(stopMove == true){
							runAnim.SetBool(doRunHash, false);
							stopMoveTime += Time.deltaTime;
						}
						
						
					}
            }
            else{
            	if(lefty == false || righty == false){
					if(leftMove == true || Input.GetKey("left")){
            			// Alternate mode shifts the position by playerSpeed world units per
            			// physics step, with no Rigidbody forces.
            			gameObject.transform.position = new Vector3(gameObject.transform.position.x - playerSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            		}
    	    
    	    		if(rightMove == true || Input.GetKey("right")){
            			gameObject.transform.position = new Vector3(gameObject.transform.position.x + playerSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            		}
            	}
        	}
        	
        	
        	// Normal mode already counted this step above; this line counts it for alternate mode.
        	if(alternateMove == true && stopMove == true) stopMoveTime += Time.deltaTime;
        	if(stopMove == false) stopMoveTime = 0;
        	
        	// For example, stopMoveInterval 2 with a 0.02 s fixed step fires after 100 still
        	// steps, then counting restarts, so an idle critter fires every 2 s.
        	if(stopMoveTime >= stopMoveInterval){
        		critterIsStationary.Dispatch();
        		stopMoveTime = 0;
        	}
            
		}
		
		void OnTriggerEnter2D(Collider2D collis){
			// Matching is by name: any trigger whose name contains "ball" counts as a hit.
			if(collis.gameObject.name.Contains("ball")){
	            soundEffect.Dispatch(SOUND_TYPES.HURDLE_HIT);
				hitPlayer = true;
				count = 0;
				// Listeners receive the ball's transform before Destroy is requested at the end of
				// this branch.
				playercollideSignal.Dispatch(collis.transform);
				
				GameObject critterPlayer = GameObject.FindGameObjectWithTag("Player");
				// The flash chain goes cyan now, then white at 0.1 s, cyan 0.2, white 0.3, cyan
				// 0.4, and ends white at 0.5 s, when count reaches 4 and fails the count <= 3
				// test.
				Utilities.ChangeGameObjectColor(critterPlayer, new Color(0, 1, 1, 1));
				
				
				StartCoroutine(ResetCritterColor(0));
				StartCoroutine(ResetHitCritter());
				destroyFallingObject.Dispatch();
				
				Destroy(collis.gameObject);
			}
			
			if(collis.gameObject.name.Contains("wall1")){
				lefty = true;
			}
			
			if(collis.gameObject.name.Contains("wall2")){
				righty = true;
			}
		}
		void OnTriggerExit2D(Collider2D collis){
			if(collis.gameObject.name.Contains("wall1")){
				lefty = false;
			}
			
			if(collis.gameObject.name.Contains("wall2")){
				righty = false;
			}
		}
		
		IEnumerator ResetHitCritter(){
			// On a hit, horizontal speed is halved and vertical speed zeroed at once; hitPlayer
			// clears after the wait.
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x * 0.5f, 0);
			
			yield return new WaitForSeconds(.5f);
			
			hitPlayer = false;
		}
		
		IEnumerator ResetCritterColor(int countLoop) {
			
			yield return new WaitForSeconds(.1f);

			GameObject critterPlayer = GameObject.FindGameObjectWithTag("Player");
			Utilities.ChangeGameObjectColor(critterPlayer, new Color(1, 1, 1, 1));
			
			if(count <= 3){
				StartCoroutine(NewCritterColor(count++));
			}
			
		}
		
		IEnumerator NewCritterColor(int countLoop) {
			
			yield return new WaitForSeconds(.1f);
			
			GameObject critterPlayer = GameObject.FindGameObjectWithTag("Player");
			Utilities.ChangeGameObjectColor(critterPlayer, new Color(0, 1, 1, 1));
			
			StartCoroutine(ResetCritterColor(count++));
			
		}
		
		private void HitReaction(){
		}
		
	}
}
