// Stand-in for StrangeIoC's signals (StrangeIoC isn't here): typed listeners, one-shot listeners, and a hook for the command binder.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	public class BaseSignal
	{
		readonly List<Delegate> listeners = new List<Delegate>(), once = new List<Delegate>();
		public event Action<BaseSignal, object[]> BaseListener;

		public virtual Type[] GetTypes() => Type.EmptyTypes;
		protected void Add(Delegate d) { if (!listeners.Contains(d)) listeners.Add(d); }
		protected void AddOnce(Delegate d) { if (!once.Contains(d)) once.Add(d); }
		protected void Remove(Delegate d) { listeners.Remove(d); once.Remove(d); }

		protected void Fire(Action<Delegate> call, params object[] args)
		{
			foreach (Delegate d in listeners.ToArray()) call(d);
			Delegate[] o = once.ToArray();
			once.Clear();
			foreach (Delegate d in o) call(d);
			BaseListener?.Invoke(this, args);
		}
	}

	public class Signal : BaseSignal
	{
		public void AddListener(Action a) => Add(a);
		public void AddOnce(Action a) => base.AddOnce(a);
		public void RemoveListener(Action a) => Remove(a);
		public void Dispatch() => Fire(d => ((Action)d)());
	}

	public class Signal<T> : BaseSignal
	{
		public override Type[] GetTypes() => new[] { typeof(T) };
		public void AddListener(Action<T> a) => Add(a);
		public void AddOnce(Action<T> a) => base.AddOnce(a);
		public void RemoveListener(Action<T> a) => Remove(a);
		public void Dispatch(T a) => Fire(d => ((Action<T>)d)(a), a);
	}

	public class Signal<T, U> : BaseSignal
	{
		public override Type[] GetTypes() => new[] { typeof(T), typeof(U) };
		public void AddListener(Action<T, U> a) => Add(a);
		public void AddOnce(Action<T, U> a) => base.AddOnce(a);
		public void RemoveListener(Action<T, U> a) => Remove(a);
		public void Dispatch(T a, U b) => Fire(d => ((Action<T, U>)d)(a, b), a, b);
	}

	public class Signal<T, U, V> : BaseSignal
	{
		public override Type[] GetTypes() => new[] { typeof(T), typeof(U), typeof(V) };
		public void AddListener(Action<T, U, V> a) => Add(a);
		public void AddOnce(Action<T, U, V> a) => base.AddOnce(a);
		public void RemoveListener(Action<T, U, V> a) => Remove(a);
		public void Dispatch(T a, U b, V c) => Fire(d => ((Action<T, U, V>)d)(a, b, c), a, b, c);
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		public override Type[] GetTypes() => new[] { typeof(T), typeof(U), typeof(V), typeof(W) };
		public void AddListener(Action<T, U, V, W> a) => Add(a);
		public void AddOnce(Action<T, U, V, W> a) => base.AddOnce(a);
		public void RemoveListener(Action<T, U, V, W> a) => Remove(a);
		public void Dispatch(T a, U b, V c, W d) => Fire(x => ((Action<T, U, V, W>)x)(a, b, c, d), a, b, c, d);
	}
}
