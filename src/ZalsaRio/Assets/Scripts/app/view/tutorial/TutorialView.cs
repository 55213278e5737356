/*
 * Minimal Strange view that exposes an internal signal and an empty init method.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.context.api;
namespace zalsario
{
	public class TutorialView : View
	{
		internal Signal viewSignal = new Signal ();
		public TutorialView ()
		{
		}
		internal void init() {}
	}
}
