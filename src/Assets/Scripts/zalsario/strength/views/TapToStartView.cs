/*
 * init ignores its critter name and only dispatches disableTapButton.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class TapToStartView : View
	{
		internal Signal disableTapButton = new Signal ();

		internal void init (string critterName)
		{
			Debug.Log ("DISABLE TAP TO START");
			disableTapButton.Dispatch ();
		}
	}
}
