/*
 * Plots 2000 samples of Utilities.PureBell(0, 2000, 3, 0.5f) as stacks of spheres. Each result is
 * rounded to an x position and placed 2 units above earlier samples at that x. A row of indicator
 * spheres is laid out at y = -10.
 */
using UnityEngine;

public class BattleTester : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TestPureBell();
	}
	void TestPureBell()
	{
		int[] arr = new int[2000];
		for (int i = 0 ; i < 2000 ; i++)
		{
			GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			var result = Utilities.PureBell(0, 2000, 3, 0.5f);
			Debug.Log("pureBellResult: " + result);
			Vector3 newPos = new Vector3(Mathf.Round(result), 0,0);
			// arr holds the stack height at each x, so the rounded result must fall in 0..1999.
			newPos.y = arr[(int)(newPos.x)] + 2;
			arr[(int)(newPos.x)] += 2;
			obj.transform.position = newPos;
			
			Vector3 pos = new Vector3(i,-10,0);
			GameObject indicator = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			indicator.transform.position = pos;
		}
	}
	// Update is called once per frame
	void Update () {
	
	
	}
}
