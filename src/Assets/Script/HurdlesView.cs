/*
 * Scrolls a hurdle left on every physics step, the same way as the background. Once its local x
 * reaches -650, it moves the hurdle back to the right, clears its spin and resets its rotation.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
namespace zalsario{
	public class HurdlesView : MonoBehaviour {
		private float speed;
		public bool isStop;

		const float distance = 875;
		int randomSeq = 0;

		void Start()
		{

		}

		public void Move(float delta)
		{
			speed = delta;
		}

		void FixedUpdate() {
			if(!isStop)
				transform.position = new Vector3(transform.position.x - speed*Time.timeScale,transform.position.y, transform.position.z);

			if (transform.localPosition.x <= -650) 
			{
				// The placement alternates. Even-numbered wraps add a random whole-number gap from
				// 150 up to 499 beyond 875, and odd-numbered wraps place the hurdle at exactly
				// 875.
				if(randomSeq % 2 == 0)
				{
					float num = UnityEngine.Random.Range(150, 500);
					transform.localPosition = new Vector3(distance + num, transform.localPosition.y, transform.localPosition.z);
				}else
				{
					transform.localPosition = new Vector3(distance, transform.localPosition.y, transform.localPosition.z);
				}
				randomSeq++;
				transform.GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
				transform.localRotation = new Quaternion(0,0,0,0);
			}

		}

	}
}
