/*
 * Moves this object left on every physics step by the speed last passed to Move, multiplied by
 * Time.timeScale, unless isStop is set.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
namespace zalsario{
	public class BackgroundView : MonoBehaviour {

		public int pipeCount;
		private float speed;
		public bool isStop;

		public void Move(float delta)
		{
			speed = delta;
		}

		void FixedUpdate() {
			if(!isStop)
				transform.position = new Vector3(transform.position.x - speed*Time.timeScale,transform.position.y, transform.position.z);
		}

	}
}
