/*
 * Command bound to StartSignal in ShrineServerContext; its Execute performs no work when the
 * context starts.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario
{
	public class ShrineServerStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		public ShrineServerStartCommand()
		{
		}

		public override void Execute ()
		{
		}
	}
}
