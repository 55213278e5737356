/*
 * Opens and closes a scroll. Each direction swaps which of two colliders takes clicks, then plays
 * two tweens one second apart: paper before description when opening, the reverse when closing.
 */
using UnityEngine;
using System.Collections;

public class ScrollAnimation : MonoBehaviour
{
	public GameObject scroll;
	public GameObject reverseScroll;
	public UIPlayTween description;
	public UIPlayTween scrollPaper;

	void Start()
	{
		// Overwrites any inspector values with the parent and this object.
		scroll = transform.parent.gameObject;
		reverseScroll = gameObject;
	}

	public void OnScroll() {
		scroll.GetComponent<BoxCollider>().enabled = false;
		reverseScroll.GetComponent<BoxCollider>().enabled = true;

		// Started by name, so the string must match the method name.
		StartCoroutine ("OnScrollAnimation");
	}

	public void OnReverseScroll() {
		scroll.GetComponent<BoxCollider>().enabled = true;
		reverseScroll.GetComponent<BoxCollider>().enabled = false;
		StartCoroutine ("ReverseScroll");
	}

	public IEnumerator OnScrollAnimation() {
		scrollPaper.Play (true);
		yield return new WaitForSeconds (1);
		description.Play (true);
	}

	public IEnumerator ReverseScroll() {
		description.Play (false);
		yield return new WaitForSeconds (1);
		scrollPaper.Play (false);
	}
}
