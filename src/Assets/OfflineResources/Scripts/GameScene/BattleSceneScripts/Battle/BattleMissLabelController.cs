/*
 * Destroys its own object once its tween reports finishing.
 */
using UnityEngine;

public class BattleMissLabelController : MonoBehaviour {

    public void OnFinishedTween()
    {
        Destroy(gameObject);
    }
}
