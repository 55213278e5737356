/*
 * Passes a finished tween on to the BattleVictoryUIView two objects up the hierarchy after a
 * two-second delay, and plays the losing sound through the view on the object assigned in the
 * Inspector.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
public class OnFinishTweenCaller : MonoBehaviour {
    public GameObject BattleVictoryUIViewGO;
    private BattleVictoryUIView endTweenTargetScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnFinishTween()
    {
        StartCoroutine(SomeDelay());
        
    }

    public void SoundEffect()
    {
        endTweenTargetScript = BattleVictoryUIViewGO.GetComponent<BattleVictoryUIView>();   
        endTweenTargetScript.SoundLose();
    }

    IEnumerator SomeDelay()
    {
        yield return new WaitForSeconds(2);
        // This looks the view up through transform.parent.parent rather than
        // BattleVictoryUIViewGO, so this object must sit exactly two levels below the view.
        this.transform.parent.parent.gameObject.GetComponent<BattleVictoryUIView>().OnFinishTween();

    }
}
}
