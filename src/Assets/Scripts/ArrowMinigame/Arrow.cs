/*
 * Records which colored target the arrow's trigger last touched as a shared static code, Blue 1 to
 * Red 4; any other collider leaves the previous value.
 */
using UnityEngine;


public class Arrow : MonoBehaviour {

	public static int color; //for color of target

	void OnTriggerEnter2D(Collider2D collider){

		if(collider.gameObject.name == "Blue")
		{
			Debug.Log("Blue");
			color = 1;
		}

		if(collider.gameObject.name == "Green")
		{
			Debug.Log("Green");
			color = 2;
		}

		if(collider.gameObject.name == "Orange")
		{
			Debug.Log("Orange");
			color = 3;
		}

		if(collider.gameObject.name == "Red")
		{
			Debug.Log("Red");
			color = 4;
		}

	}
}
