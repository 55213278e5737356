/*
 * Stops a fading audio source, then puts back the volume it had before the fade.
 */
using UnityEngine;
using System.Collections;

public class AudioTicker : MonoBehaviour
{
	private void OnFadeOutSound(Hashtable hash)
	{
		AudioSource audioSource = (AudioSource) hash["audioSource"];
		float oldVolume = (float) hash["volume"];
		
		audioSource.Stop();
		audioSource.volume = oldVolume;
	}
}
