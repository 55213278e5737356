/*
 * View with no behaviour of its own; init does nothing.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class DistanceLabelView : View
	{
		internal void init()
		{
		}
	}
}
