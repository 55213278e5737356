/*
 * Holds manager references only; its Awake and Update are empty.
 */
using UnityEngine;

public class RoundLabelChanger : MonoBehaviour {

	public GameObject Manager;
	GameManager manager;



	void Awake()
	{

	}

	void Update () {

	}
}
