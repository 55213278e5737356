/*
 * Reports 2D trigger contact. Entering, and each physics step spent inside, dispatch onFlagSignal,
 * and leaving dispatches offFlagSignal. Update records local x as treePosition.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class FlagView : View
	{
		internal float treePosition;

		internal Signal onFlagSignal = new Signal();
		internal Signal offFlagSignal = new Signal();

		void OnTriggerEnter2D(Collider2D other)
		{
			onFlagSignal.Dispatch ();
			Debug.Log ("On Flag");
		}

		void OnTriggerStay2D(Collider2D other)
		{
			// Stay fires on every physics step of overlap, so listeners get onFlag over and over,
			// not just once.
			onFlagSignal.Dispatch ();
			Debug.Log ("On Flag");
		}

		void OnTriggerExit2D(Collider2D other)
		{
			offFlagSignal.Dispatch ();
			Debug.Log ("Not On Flag");
		}

		void Update()
		{
			treePosition = this.transform.localPosition.x;
		}
	}
}
