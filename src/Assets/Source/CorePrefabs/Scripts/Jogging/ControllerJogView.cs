/*
 * Drives the jogging critter's physics on each fixed step. It checks whether recovery from a hit
 * is complete, caps x at the start position, raycasts down to detect landing on an object whose
 * name contains BG, and blinks the critter while it recovers. A tap jumps when the critter is
 * grounded, or queues a jump while it falls fast; a queued jump fires on the next ground contact.
 * A hurdle hit knocks the critter back and up; after it lands, it is pushed right until x reaches
 * maxX, which ends recovery. Ground and landing state are published through onGroundSignal and
 * onJumpDone.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ControllerJogView : View
	{
		[Inject] public SoundEffectSignal soundEffect { get; set; }

		internal Signal ControllerJogViewSignal = new Signal();
		internal Signal<bool> onGroundSignal = new Signal<bool>();
		internal Signal<bool> onJumpDone = new Signal<bool>();

		// For Animation
		public Animator critterAnimate;

		public MinigameJogView mJogView;
		/// <summary>
		/// This is the force size for jumps and rightward pushes. The knockback sideways force and
		/// the later landing pushes use half of it.
		/// </summary>
		public float up;
		public float maxX;
		public float minX;

		// Use for Controlling Jump
		public bool onGround = true;
		/// <summary>
		/// Set by a tap while falling, and cleared by DoJump or by a hit.
		/// </summary>
		public bool queueJump;
		public bool isHit = false;
		public bool isRecoveringFromHit = false;
		private Vector3 tempPos;

		// Check The Collider for Controlling Jump
		public Collider collideBox;
		public float groundCheckVecOffset;
		private Vector3 groundCheckVecStart;
		private Vector3 groundCheckVecEnd;

		// Use for Recovery from Hit
		private float flashTimer = 0.0f;
		/// <summary>
		/// While recovering, the critter stays visible for 0.2 s and then hidden for 0.05 s on each
		/// blink.
		/// </summary>
		private float flashIntervalVisible = 0.2f;
		private float flashIntervalInvisible = 0.05f;
		private bool joggerVisible = true;

		// Use for Limitless jump
		public bool clampJoggerPosition = true;

		// Use for Animation
		public int doJumpHash;
		public int doHitHash;
		public int doRunHash;

		// Use for feedback
		private GameObject scaleDown;
		public GameObject tapGO;


		protected override void Start() {
			base.Start();
			scaleDown = GameObject.FindGameObjectWithTag("tapcontainer");
		}

		public void InitializeAnimation()
		{
			critterAnimate = GetComponentInChildren<Animator> ();

			doJumpHash = Animator.StringToHash ("do_jump");
			doHitHash = Animator.StringToHash ("do_hit");
			doRunHash = Animator.StringToHash ("do_run");
		}

		internal void init() {
			clampJoggerPosition = true;
			minX = this.transform.position.x;
			maxX = minX;
		}

		/// <summary>
		/// CheckRecovery runs before the clamp, so an overshoot past maxX from the recovery push is
		/// seen before x is pulled back to maxX.
		/// </summary>
		void FixedUpdate() {
			CheckRecovery();
			ClampJoggerPosition();
			CheckGroundCollision();
			CheckRecoveryState();
		}

		private void CheckRecoveryState() {
			if (isRecoveringFromHit) {
				flashTimer += Time.deltaTime;
				// The threshold depends on the current state. For example, a visible jogger
				// toggles after 0.2 s have built up, then a hidden one toggles after 0.05 s.
				if (flashTimer >= (joggerVisible ? flashIntervalVisible : flashIntervalInvisible)) {
					flashTimer = 0;
					FlashJogger();
				}
			}
		}

		private void FlashJogger() {
			if(joggerVisible) {
				Utilities.ChangeGameObjectColor(this.gameObject, new Color(1,1,1,0));
			} else {
				Utilities.ChangeGameObjectColor(this.gameObject, new Color(1,1,1,1));
			}

			joggerVisible = !joggerVisible;
		}

		private void CheckRecovery() {
			if (isRecoveringFromHit) {
				// Recovery ends once the rightward pushes bring x back to maxX.
				if (this.transform.position.x >= maxX) {
					OnJoggerRecoverFromHit();
				}
			}
		}

		private void ClampJoggerPosition() {
			if (clampJoggerPosition) {
				tempPos = this.transform.position;
				// Only the right side is capped, so the leftward knockback is not affected.
				tempPos.x = Mathf.Min(maxX, this.transform.position.x);
				this.transform.position = tempPos;
			}
			else if(this.GetComponent<Rigidbody>().velocity.x <= 0)
			{
				RunToRight();
			}
		}

		private void RunToRight()
		{
			this.GetComponent<Rigidbody>().AddForce (Vector2.right * up);
		}

		private void CheckGroundCollision() {
			// This is dispatched on every fixed step, not only when the value changes.
			onGroundSignal.Dispatch (onGround);

			// This groups as (airborne and falling) or queueJump, so the ray is cast only while
			// descending or while a jump is waiting.
			if (!onGround && this.GetComponent<Rigidbody>().velocity.y < 0 || queueJump) {

				groundCheckVecStart = collideBox.bounds.center;
				groundCheckVecEnd = groundCheckVecStart;
				// The ray length is half the collider height plus groundCheckVecOffset, so it
				// reaches just past the collider's bottom.
				groundCheckVecEnd.y -= collideBox.bounds.size.y / 2 + groundCheckVecOffset;

				// Shoot Raycast From the Center of Collideboxw
				RaycastHit hit;
				if (Physics.Raycast (groundCheckVecStart, Vector3.down, out hit, Mathf.Abs (groundCheckVecEnd.y - groundCheckVecStart.y))) {

					if (hit.collider.gameObject.name.Contains ("BG")) {
						// A queued jump fires on contact unless the critter is currently hit.
						if (queueJump && !isHit) {
							onGround = false;
							DoJump ();
						} else if (!isRecoveringFromHit && isHit) {
							isRecoveringFromHit = true;
							this.GetComponent<Rigidbody>().AddForce (Vector2.right * up);
							onGround = true;
							onJumpDone.Dispatch (onGround);

						} else if (isRecoveringFromHit && !onGround) {
							this.GetComponent<Rigidbody>().velocity = Vector3.zero;
							this.GetComponent<Rigidbody>().AddForce(Vector2.right * (up/2));
							onGround = true;
							onJumpDone.Dispatch (onGround);

						} else {
							onGround = true;
							onJumpDone.Dispatch (onGround);
						}
					}
				}
			}
		}

		public void OnClickTap() {
			if (onGround) {
				DoJump ();
			} else if(this.GetComponent<Rigidbody>().velocity.y <= -1f)
			{
				queueJump = true;
			}

			// camera is needed for nguiWorldClick to figure out where to instantiate the item
			var tapEffect = UnityEngine.Object.Instantiate(tapGO, UICamera.lastHit.point, Quaternion.identity) as GameObject;
			tapEffect.transform.parent = scaleDown.transform;
		}

		/// <summary>
		/// Ignored while already hit or recovering. Otherwise it cancels any queued jump and
		/// launches the critter up with full force and left with half force.
		/// </summary>
		public void OnJoggerHit() {
			if (!isHit && !isRecoveringFromHit) {
				soundEffect.Dispatch (SOUND_TYPES.HURDLE_HIT);

				isHit = true;
				isRecoveringFromHit = false;
				queueJump = false;
				onGround = false;

				this.GetComponent<Rigidbody>().velocity = Vector3.zero;
				this.GetComponent<Rigidbody>().AddForce((Vector2.left * (up/2)) + (Vector2.up * up));
			}
		}

		private void OnJoggerRecoverFromHit() {
			isRecoveringFromHit = false;
			isHit = false;
			ResetJoggerFlashParams();
			// Velocity is zeroed so the recovery push stops once maxX is reached.
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		private void ResetJoggerFlashParams() {
			flashTimer = 0;
			joggerVisible = true;
			Utilities.ChangeGameObjectColor(this.gameObject, new Color(1,1,1,1));
		}

		private void DoJump() {
			// Velocity is zeroed first so the jump height does not depend on prior motion.
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
			this.GetComponent<Rigidbody>().AddForce(((Vector2)Vector2.up) * up);
			critterAnimate.SetTrigger (doJumpHash);
			onGround = false;
			queueJump = false;
		}
	}
}
