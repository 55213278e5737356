using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	// The game's base context: commands bound through signals; StartSignal bound in every context and dispatched on Launch;
	// the first context makes the RoutineRunner every context injects as IRoutineRunner.
	public class SignalContext : MVCSContext
	{
		public SignalContext(MonoBehaviour contextView) : base(contextView) {}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Bind<StartSignal>().ToSingleton();
			if (firstContext != this) return;
			var runner = new GameObject("RoutineRunner");
			GameObject.DontDestroyOnLoad(runner);
			injectionBinder.Bind<IRoutineRunner>().ToValue(runner.AddComponent<RoutineRunner>()).CrossContext();
		}

		public override void Launch()
		{
			base.Launch();
			injectionBinder.GetInstance<StartSignal>().Dispatch();
		}
	}
}
