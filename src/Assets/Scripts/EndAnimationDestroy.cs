using UnityEngine;

namespace zalsario
{
public class EndAnimationDestroy : MonoBehaviour {

	private Animator anim;
	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);

		// Zero length means no clip is playing yet; normalizedTime reaching 1 means one full play
		// has finished.
		if (currentState.length > 0 && currentState.normalizedTime >= 1)
		{
			Destroy(gameObject);
		}
	}
}
}
