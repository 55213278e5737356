/*
 * Destroys its object a fixed number of seconds after each enable unless hasEvent is set. With
 * hasEvent set, a caller uses DestryAfterEvent, which destroys the parent when there is one. On
 * Awake, if isParticle is set, it applies speedIfParticle to particle systems.
 */
using UnityEngine;
using System.Collections;

public class DestroyInSeconds : MonoBehaviour {
	
	public float time;
	public bool hasEvent = false;
	public float speedIfParticle;
	public bool isParticle;
	// Use this for initialization
	private void Awake()
	{
	    AdjustParticleSpeed();
	}
	void OnEnable () {
		if(!hasEvent) {
			StartCoroutine(DestroyInSec());
		}
	}
	
	IEnumerator DestroyInSec() {
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
    
    public void DestryAfterEvent()
    {
        var go = transform.parent;
        if(go != null)
            Destroy(go.gameObject);
        else
            Destroy(gameObject);
    }
	
	void AdjustParticleSpeed()
	{
		if(isParticle)
		{
			if(GetComponent<ParticleSystem>() != null)
				GetComponent<ParticleSystem>().playbackSpeed = speedIfParticle;
			// Only the object itself and its direct children are adjusted; deeper descendants keep
			// their playback speed.
			for(int i=0;i<transform.childCount;i++)
			{
				if(transform.GetChild(i).GetComponent<ParticleSystem>() != null)
					transform.GetChild(i).GetComponent<ParticleSystem>().playbackSpeed = speedIfParticle;
			}
		}
	}
}
