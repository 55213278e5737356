/*
 * Adds one binding to the base set so that StartSignal runs HubServerStartCommand. postBindings
 * adds nothing beyond the base.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.implicitBind.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace zalsario
{
    public class HubServerContext : SignalContext
    {
		public HubServerContext(MonoBehaviour contextView): base(contextView)
		{
		}
		
		protected override void mapBindings()
		{
			base.mapBindings();

            commandBinder.Bind<StartSignal>().To<HubServerStartCommand>();
		}

		protected override void postBindings()
		{
            base.postBindings();
		}
    }
}
