using UnityEngine;

public class ChangeTimeLabel : MonoBehaviour {
	public GameObject Manager;
	private Timer timer;


	void Awake()
	{

	}


	// Update is called once per frame
	void Update () {

	}
}
