/*
 * StrangeIoC signal context for the reward page, created on a given view and adding no bindings of
 * its own.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class RewardPageContext:SignalContext
	{
		public RewardPageContext(MonoBehaviour contextView):base (contextView)
		{

		}
		protected override void mapBindings()
		{
			base.mapBindings ();
			if (Context.firstContext == this) {
			}
		}
	}
}
