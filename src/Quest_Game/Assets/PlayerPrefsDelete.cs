using UnityEngine;
using zalsario;

public class PlayerPrefsDelete : MonoBehaviour {
    /// <summary>
    /// Not serialized, so the Inspector never sets it; it is 0 unless code assigns it.
    /// </summary>
    [System.NonSerialized]
	public int tutorialClearState = 0;
	// Use this for initialization
	void Start () {
    }

    public void ClearPrefs()
    {
		OfflineCustomCode.ClearOfflineGamePrefs(tutorialClearState);
		Debug.Log("DELETE PLAYER PREFS, tutorial clear state: " + tutorialClearState);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
