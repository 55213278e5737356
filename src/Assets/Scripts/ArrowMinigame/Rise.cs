/*
 * Moves the character back to a fixed start point whenever GameManager flags a new round, then
 * clears that flag. Any collision freezes its body and sets the shared punched flag.
 */
using UnityEngine;

public class Rise : MonoBehaviour {

	
	public Vector2 myPosition;

	public static bool punched = false;

	
	float x = 1.40222f;
	float y = -0.1156485f;


	
	public float forceUp = 14.0f;
	public float forceDown = 0.09f;
	
	// Update is called once per frame
	void Update (){
		if(GameManager.newGame)
		{
			Debug.Log("NEW GAME");
			myPosition = gameObject.transform.position;
			transform.position = new Vector2(x, y);
			GameManager.newGame = false;
		}
	
	}

	//determines the character was punched
	void OnCollisionEnter2D(Collision2D coll){
		gameObject.GetComponent<Rigidbody2D>().isKinematic =true;
		punched = true;
		Debug.Log("PUNCHED!");
	}
}
