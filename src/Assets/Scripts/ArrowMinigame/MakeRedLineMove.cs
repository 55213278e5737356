using UnityEngine;

public class MakeRedLineMove : MonoBehaviour {

	Vector3 dir;
	float upOrDown;

	// Use this for initialization
	void Start () {
		// A 50/50 choice of starting direction.
		upOrDown = Random.value;

		if(upOrDown >= 0.5f)
		{
			dir = Vector3.up; //initial direction of redline
		}
		else
		{
			dir = Vector3.down;//initial direction of redline
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Bounds are checked on the object named MovingRedline, but this object's own transform is
		// moved.
		float posY = GameObject.Find("MovingRedline").transform.position.y; //linear translation of redline
		
		if(posY >= 0.8f)
		{
			dir = Vector3.down;
		}
		else if(posY <= -0.8f)
		{
			dir = Vector3.up;
		}
		// One world unit per second; the turn comes after passing ±0.8, so it can overshoot by one
		// frame's step.
		transform.Translate(dir*Time.deltaTime);

	}
}
