/*
 * PlayNext plays the state named RollToPosition plus the next object's name on that object's
 * Animator. Pressing A plays RollToPosition on the object named settings_btn.
 */
using UnityEngine;

public class ButtonAnimators : MonoBehaviour {

    public GameObject next;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	public void PlayNext () 
    {
        next.GetComponent<Animator>().Play("RollToPosition" + next.gameObject.name);
	}

	void Update () 
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            GameObject.Find("settings_btn").GetComponent<Animator>().Play("RollToPosition");
        }
	}
}
