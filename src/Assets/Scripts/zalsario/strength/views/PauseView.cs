using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class PauseView : View
	{
		//CREATE SIGNALS TO BE DISPATCHED TO MEDIATOR
		//INTERNAL so they are only visible to mediators
		internal Signal pauseClicked = new Signal();

		public void Clicked(){

			Debug.Log ("PAUSE CLICKED!");

			// Carries no pause state; listeners decide the toggle.
			pauseClicked.Dispatch ();
		}
	}
}
