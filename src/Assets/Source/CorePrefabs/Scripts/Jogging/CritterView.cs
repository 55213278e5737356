/*
 * When the critter enters an object whose name contains Hurdle, and the jog view is neither hit
 * nor unclamped, it plays the hit animation, spins the hurdle, turns its collider into a trigger
 * and raises OnCollidePipe.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class CritterView : MonoBehaviour
	{
		public ControllerJogView cJogView;

		public event Action OnCollidePipe;

		public void OnTriggerEnter(Collider coll)
		{
			if (coll.gameObject.name.Contains("Hurdle")) {
				if (!cJogView.isHit && cJogView.clampJoggerPosition) {
					RotateHurdle (coll.gameObject);
				}
			}
		}

		private void RotateHurdle(GameObject hurdle) {
			cJogView.critterAnimate.SetTrigger (cJogView.doHitHash);
			hurdle.transform.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,-60));
			hurdle.GetComponent<BoxCollider>().isTrigger = true;

			// Trigger Event
			if (this.OnCollidePipe != null && this.OnCollidePipe.GetInvocationList().Length > 0) {
				this.OnCollidePipe();
			}
		}
	}
}
