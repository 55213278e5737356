/*
 * Plays the first clip at this object's position for the "button" sound type.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip soundeff;
	public AudioClip soundeff2;
	
	public void TestEvent(string soundTypes) 
	{
		if( soundTypes == "button") 
		{
			AudioSource.PlayClipAtPoint(soundeff,transform.position);
		}
	}
}
