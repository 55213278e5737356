using UnityEngine;

namespace zalsario{
	/// <summary>
	/// Gives a ball one downward push on its first frame and destroys it when it touches "waller".
	/// </summary>
	public class FallingScript : MonoBehaviour {
		
		public float maxSpeed;
		public float minSpeed;
		// Use this for initialization
		void Start () {
			// With equal bounds, every ball gets the same force.
			float speed = Random.Range(minSpeed, maxSpeed);
			GetComponent<Rigidbody2D>().AddForce(-Vector2.up * speed, ForceMode2D.Force);
		}

		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnTriggerEnter2D(Collider2D colls){
			//for destroying the balls that touched the wall in the background
			if(colls.gameObject.name == "waller"){
				Destroy(gameObject);
			}
		}
	}
}
