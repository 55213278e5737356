using UnityEngine;

public class Timer : MonoBehaviour {

	public float RemainingTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (RemainingTime > 0.0f) {
		
			RemainingTime -= Time.deltaTime;
		
		}
	}
}
