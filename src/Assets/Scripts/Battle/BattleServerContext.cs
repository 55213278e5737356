/*
 * StrangeIoC signal context for the battle server: after the base bindings are mapped, it binds
 * StartSignal to BattleServerStartCommand, so dispatching that signal runs the command.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.injector.api;

namespace zalsario
{
	public class BattleServerContext : SignalContext
	{
		public BattleServerContext (MonoBehaviour contextView) : base(contextView)
		{
		}
		
		protected override void mapBindings ()
		{
			base.mapBindings ();
			
			if (Context.firstContext == this) {
			}
			
			commandBinder.Bind<StartSignal>().To<BattleServerStartCommand>();
		}
		
		protected override void postBindings ()
		{
			base.postBindings ();
		}
	}
}
