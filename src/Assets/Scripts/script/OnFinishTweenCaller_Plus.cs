/*
 * The winning counterpart of the tween relay: both the win sound and the delayed OnFinishTween
 * call go through the BattleVictoryUIView on the Inspector-assigned BattleVictoryUIViewGO.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
public class OnFinishTweenCaller_Plus : MonoBehaviour {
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
         endTweenTargetScript.SoundWin();
    }

    IEnumerator SomeDelay()
    {
        // The component is checked before waiting. If it is missing, the coroutine logs one
        // message and ends at once, with no two-second delay and no OnFinishTween call.
        endTweenTargetScript = BattleVictoryUIViewGO.GetComponent<BattleVictoryUIView>();
        if (endTweenTargetScript == null)
        {
            Debug.Log("OnFinishTweenCaller_Plus: targetGO doesn't have a BattleVictoryUIView component, please attach one");
            yield break;
        }

        yield return new WaitForSeconds(2);
        endTweenTargetScript.OnFinishTween();
    }
}
}
