using UnityEngine;

public class FinalScoreLabelChanger : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		// Read every frame, so the label follows WinManager.score without any event.
		UILabel LabelText = gameObject.GetComponent<UILabel>();

		LabelText.text = (WinManager.score).ToString();
	}
}
