/*
 * Repeats a minus action on the linked ItemQuantityView while this NGUI button is held, firing
 * faster the longer it is held. OnPress sets the held flag, FixedUpdate fires OnClickMinus and
 * starts a wait, and the delay flag blocks the next fire until that wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
	public class SubtractButton : MonoBehaviour {
		private bool isClicked, delay;
		public ItemQuantityView parent;
		public float delaySpeed;

		private float varyingSpeed;
		private float time;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// Restoring varyingSpeed every frame makes each wait delaySpeed minus the accumulated
			// time. For example, with delaySpeed 0.5 and a 0.02 fixed step, the waits run 0.48,
			// 0.46, 0.44 and so on.
			varyingSpeed = delaySpeed;
		}
		void OnPress(bool isDown )
		{
			if ( isDown )
			{
				isClicked = true;
			}
			
			if ( isDown == false )
			{ 
				isClicked = false; 
				// Releasing the button resets the ramp, so the next press starts again from
				// delaySpeed.
				varyingSpeed = delaySpeed;
				time = 0.0f;
			}
		}
		void FixedUpdate()
		{
			if( isClicked && delay == false )
			{
				time += Time.deltaTime;
				varyingSpeed -= time;
				
				parent.OnClickMinus();
				delay = true;
				StartCoroutine(Delay(varyingSpeed));
			}
		}	
		IEnumerator Delay(float delaySpeed)
		{
			yield return new WaitForSeconds(delaySpeed);
			delay = false;
		}
	}
}
