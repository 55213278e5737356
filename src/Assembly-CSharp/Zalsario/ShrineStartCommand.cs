/*
 * Command bound to StartSignal in ShrineContext; its Execute does no work when the context starts.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario
{
	public class ShrineStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		public ShrineStartCommand()
		{
		}

		public override void Execute ()
		{
		}
	}
}
