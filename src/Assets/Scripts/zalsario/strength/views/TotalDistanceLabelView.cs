/*
 * Empty view that gives a mediator an object to attach to.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class TotalDistanceLabelView : View
	{
	}
}
