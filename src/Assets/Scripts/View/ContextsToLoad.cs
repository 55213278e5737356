/*
 * Holds an inspector-editable array of context name strings.
 */
using UnityEngine;

public class ContextsToLoad : MonoBehaviour {

	[SerializeField]
	public string[] contextsToLoad;
}
