/*
 * Blanks this object's label and spawns an unparented copy of the assigned prefab.
 */
using UnityEngine;

public class StrengthMGameGO : MonoBehaviour {
	public GameObject GOLabel;

	public void InstantiateGO()
	{
		UILabel label = this.gameObject.GetComponent<UILabel>();
		label.text = " ";
		Instantiate (GOLabel);
	}
}
