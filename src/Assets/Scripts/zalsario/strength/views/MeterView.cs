using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class MeterView : View
	{
		//CREATE SIGNALS TO BE DISPATCHED TO MEDIATOR
		//INTERNAL so they are only visible to mediators
		internal Signal moveArrowBackSignal = new Signal();

		internal bool rotate;
		internal bool stopRotating;

		void Update()
		{
			// Dispatched every frame; drives MeterMediator's drift back.
			moveArrowBackSignal.Dispatch ();
		}
	}

}
