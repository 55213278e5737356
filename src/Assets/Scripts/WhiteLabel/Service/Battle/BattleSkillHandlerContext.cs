/*
 * Signal context for the battle skill handler. Apart from the base mappings, its only binding runs
 * BattleSkillHandlerStartCommand when StartSignal fires.
 */
using UnityEngine;

using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;


namespace zalsario
{
	public class BattleSkillHandlerContext : SignalContext
	{
		public BattleSkillHandlerContext(MonoBehaviour contextView) : base(contextView)
		{
		}

		protected override void mapBindings()
		{
			base.mapBindings();
			
			if (Context.firstContext == this)
			{
				//we only need these signals loaded once per game launch
			}
			
			commandBinder.Bind<StartSignal>().To<BattleSkillHandlerStartCommand>();
		}
		
		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
