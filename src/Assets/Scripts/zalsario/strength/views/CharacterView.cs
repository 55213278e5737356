/*
 * Each frame copies the local x position into personPosition for other code to read;
 * characterHasHit is a signal for listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class CharacterView : View
	{
		internal float personPosition;
        internal Signal characterHasHit = new Signal();


		void Update()
		{
			personPosition = this.transform.localPosition.x;
		}
	}
}
