/*
 * Sets up a StrangeIoC signal context for battle effects. The bootstrap creates the context on
 * Start, and the context binds StartSignal to BattleEffectsStartCommand on top of the base
 * bindings.
 */
using strange.extensions.context.impl;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using UnityEngine;
using zalsario;

namespace zalsario
{
	public class BattleEffectsBootstrap : ContextView {
		void Start()
		{
			context = new BattleEffectsContext(this);
		}
	}

	public class BattleEffectsContext : SignalContext {
		public BattleEffectsContext(MonoBehaviour contextView) : base (contextView)
		{
		}

		protected override void mapBindings()
		{
			base.mapBindings();

			// This block applies only when this context is the firstContext.
			if (firstContext == this)
			{
				//context only bindings here
			}

			// After this binding, dispatching StartSignal in this context executes
			// BattleEffectsStartCommand.
			commandBinder.Bind<StartSignal>().To<BattleEffectsStartCommand>();
		}

		protected override void postBindings(){
			base.postBindings();
		}
	}

	public class BattleEffectsStartCommand : Command{
		public BattleEffectsStartCommand()
		{
		}

		public override void Execute()
		{
		}
	}
}
