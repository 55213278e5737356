/*
 * On a press, raises an event carrying the inspector-set sound type; Start subscribes a
 * SoundController found in the scene to it.
 */
using UnityEngine;


public class SoundCommand : MonoBehaviour {
	
	public string soundTypes;

	public delegate void RequestSound(string soundType);
	public event RequestSound RequestSoundEvent;
	
	void Start () {
		SoundController _testScript = FindObjectOfType(typeof(SoundController)) as SoundController;
		RequestSoundEvent += _testScript.TestEvent;
	}
	
	public void OnPressClick() {
		RequestSoundEvent(soundTypes);
	}
}
