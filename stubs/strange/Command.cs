// Stand-in for StrangeIoC's signal commands (StrangeIoC isn't here): a bound signal's dispatch makes, injects and runs its commands.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
	public class Command
	{
		internal Action<bool> done;
		public bool retain { get; private set; }
		public bool cancelled { get; private set; }

		public virtual void Execute() {}
		public void Retain() { retain = true; }
		public void Release() { retain = false; Finish(false); }
		public void Fail() { retain = false; Finish(true); }
		public void Cancel() { cancelled = true; }
		internal void Finish(bool failed) { var d = done; done = null; d?.Invoke(failed); }
	}

	public class CommandBinding
	{
		internal readonly List<Type> commands = new List<Type>();
		internal bool once, sequence;
		public CommandBinding To<T>() { commands.Add(typeof(T)); return this; }
		public CommandBinding Once() { once = true; return this; }
		public CommandBinding InSequence() { sequence = true; return this; }
	}

	public class SignalCommandBinder
	{
		readonly IInjectionBinder injector;
		readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();
		readonly List<(BaseSignal, Action<BaseSignal, object[]>)> hooks = new List<(BaseSignal, Action<BaseSignal, object[]>)>();

		public SignalCommandBinder(IInjectionBinder injectionBinder) { injector = injectionBinder; }

		// The signal is taken from the injector (bound there as a singleton if it isn't yet), so the instance others get injected fires the commands.
		public CommandBinding Bind<T>()
		{
			CommandBinding b;
			if (bindings.TryGetValue(typeof(T), out b)) return b;
			bindings[typeof(T)] = b = new CommandBinding();
			if (injector.GetBinding<T>() == null) injector.Bind<T>().ToSingleton();
			var signal = (BaseSignal)injector.GetInstance(typeof(T), null);
			Action<BaseSignal, object[]> h = null;
			h = (s, args) =>
			{
				if (b.once) { s.BaseListener -= h; bindings.Remove(typeof(T)); }
				var values = new Dictionary<Type, object>();
				Type[] types = s.GetTypes();
				for (int i = 0; i < types.Length; i++) values[types[i]] = args[i];
				Run(b.commands.ToArray(), 0, b.sequence, values);
			};
			signal.BaseListener += h;
			hooks.Add((signal, h));
			return b;
		}

		void Run(Type[] commands, int i, bool sequence, Dictionary<Type, object> values)
		{
			for (; i < commands.Length; i++)
			{
				var c = (Command)injector.Inject(Activator.CreateInstance(commands[i]), values);
				if (sequence)
				{
					int next = i + 1;
					c.done = failed => { if (!failed && !c.cancelled) Run(commands, next, true, values); };
					c.Execute();
					if (!c.retain) c.Finish(false);
					return;
				}
				c.Execute();
			}
		}

		internal void OnRemove() { foreach (var (s, h) in hooks) s.BaseListener -= h; hooks.Clear(); }
	}
}
