using UnityEngine;

public class CircleArea : MonoBehaviour {
	
	//first circle
	public int areaStart = 0;
	public int areaRange = 0;
	public int areaEnd = 0;
	//second circle
	public int goodToPerfectRange = 0;	
	public int perfectAreaStart = 0;
	public int perfectAreaRange = 0;	
	public int perfectAreaEnd = 0;	
	//general circle variables
	public int score = 0;
	public int perfectScore = 0;	
	public int rotationStart = 0;
	public int rotationEnd = 0;
	public int rotationRange = 0;
	
	public void Init(int rotation, int round) {

		//set the position of the checkmark in the circle
		transform.localEulerAngles = new Vector3 (0f, 0f, rotation * -1f);

		//store the checkmark angle to identify the area where the cursor will stop
		float tempStart = 0f;
		tempStart = 100 - Mathf.RoundToInt(transform.rotation.eulerAngles.z / 360 * 100);

		//set the range of values for the first circle (there are 2 in this scene)
		areaStart = (int)tempStart;
		areaEnd = areaStart + areaRange;
		
		//set the range of values for the second circle
		perfectAreaStart = (int)tempStart + goodToPerfectRange;
		perfectAreaEnd = perfectAreaStart + perfectAreaRange;

		rotationStart = rotation;
		rotationEnd = rotationStart + rotationRange;
		
		if (round == 3) {
			score++;
		}
	}
}
