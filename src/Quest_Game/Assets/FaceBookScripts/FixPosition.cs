using UnityEngine;

public class FixPosition : MonoBehaviour {

	public Vector3 initialPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so any other movement of this object is undone.
		transform.position = initialPosition;
	}
}
