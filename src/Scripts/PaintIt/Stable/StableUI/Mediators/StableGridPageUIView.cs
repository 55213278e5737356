/*
 * Holds the UIGrid that the page mediator fills with items and repositions.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class StableGridPageUIView : View {
		[SerializeField]
		internal UIGrid itemGrid;

		internal void init(){}
	}
}
