using UnityEngine;

public class RedLine : MonoBehaviour {

	/// <summary>
	/// Static: the last trigger event from any RedLine sets it, whatever collider caused it.
	/// </summary>
	public static bool onLine = false; //bool var to check if the character is on the red line
	
// Use this for initialization
	void Start () {
		onLine = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		onLine = true;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		onLine = true;
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		onLine = false;
	}
}
