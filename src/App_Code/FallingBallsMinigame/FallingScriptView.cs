/*
 * Pushes a ball downward with a random force between minSpeed and maxSpeed when init runs
 * unpaused, and destroys it on touching "waller". init also sets the global Time.timeScale, and
 * every unpaused call adds another push.
 */
using UnityEngine;
using strange.extensions.mediation;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

namespace zalsario{
	public class FallingScriptView : View {
		
		public float maxSpeed;
		public float minSpeed;
		
		internal void init(bool isPaused){
			float speed = Random.Range(minSpeed, maxSpeed);
			
			if(!isPaused){
				Time.timeScale = 1f;
				GetComponent<Rigidbody2D>().AddForce(-Vector2.up * speed, ForceMode2D.Force);
			}
			else{
				Time.timeScale = 0f;
			}
			
		}
		
		void OnTriggerEnter2D(Collider2D colls){
			//for destroying the balls that touched the wall in the background
			if(colls.gameObject.name == "waller"){
				Destroy(gameObject);
			}
		}
	}
}
