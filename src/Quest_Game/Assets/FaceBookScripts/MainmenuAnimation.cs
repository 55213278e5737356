/*
 * A MonoBehaviour whose Start and Update bodies are both empty.
 */
using UnityEngine;

public class MainmenuAnimation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
