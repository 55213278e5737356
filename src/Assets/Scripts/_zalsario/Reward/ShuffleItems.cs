/*
 * Plays the card shuffle on an Animator and reports its start and end as events. The end event
 * fires after a wait equal to the shuffle clip's length, not from the Animator itself.
 */
using UnityEngine;
using System.Collections;

public class ShuffleItems : MonoBehaviour {
    public AnimationClip shuffle;

    public delegate void OnEvent();
    public event OnEvent onStartAnimation;
    public event OnEvent onEndAnimation;

    void OnDisable()
    {
        GetComponent<Animator>().StopPlayback();
    }

    public void StartAnimation()
    {
        StartCoroutine(WaitForAnimationToFinish());
    }

    IEnumerator WaitForAnimationToFinish()
    {
        if (onStartAnimation != null) onStartAnimation();
        // Rebind resets the Animator, so the trigger starts the shuffle from its default state
        // even when it is repeated.
        GetComponent<Animator>().Rebind();
        GetComponent<Animator>().SetTrigger("cardShuffle");
        yield return new WaitForSeconds(shuffle.length);
        if (onEndAnimation != null) onEndAnimation();
    }

    public void StopAnimation()
    {
        GetComponent<Animator>().StopPlayback();
        GetComponent<ShuffleItems>().enabled = false;
        GetComponent<Animator>().enabled = false;
    }
}
