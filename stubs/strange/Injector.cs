// Stand-in for StrangeIoC's injector (StrangeIoC isn't here): bindings by type and name, singletons, values, [Inject] filling, cross-context lookup.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;
using strange.framework.api;

namespace strange.framework.api
{
	public interface IInstanceProvider
	{
		T GetInstance<T>();
		object GetInstance(Type key);
	}
}

namespace strange.extensions.injector.api
{
	public interface IInjectionBinding
	{
		IInjectionBinding To<T>();
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object o);
		IInjectionBinding SetValue(object o);
		IInjectionBinding ToName(object name);
		IInjectionBinding CrossContext();
	}

	public interface IInjectionBinder
	{
		IInjectionBinding Bind<T>();
		IInjectionBinding Bind(Type key);
		IInjectionBinding GetBinding<T>(object name = null);
		IInjectionBinding GetBinding(Type key, object name = null);
		T GetInstance<T>(object name);
		object GetInstance(Type key, object name);
		object Inject(object target, IDictionary<Type, object> args = null);
		void Unbind<T>(object name = null);
		void Unbind(IInjectionBinding binding);
	}
}

namespace strange.extensions.injector.impl
{
	public class InjectionException : Exception
	{
		public InjectionException(string message) : base(message) {}
	}

	public class InjectionBinding : IInjectionBinding
	{
		internal Type key, type;
		internal object name, value;
		internal bool singleton, injected;
		internal InjectionBinder owner;

		public IInjectionBinding To<T>() { type = typeof(T); return this; }
		public IInjectionBinding ToSingleton() { singleton = true; return this; }
		public IInjectionBinding ToValue(object o) { value = o; injected = false; return this; }
		public IInjectionBinding SetValue(object o) => ToValue(o);
		public IInjectionBinding ToName(object n) { var b = owner; b.Unbind(this); name = n; b.Add(this); return this; }
		public IInjectionBinding CrossContext()
		{
			var cross = owner.CrossContextBinder as InjectionBinder;
			if (cross != null && cross != owner) { owner.Unbind(this); cross.Add(this); }
			return this;
		}

		internal object Resolve(InjectionBinder binder)
		{
			if (value == null)
			{
				Type t = type ?? key;
				if (t.IsAbstract) throw new InjectionException("No concrete type bound to " + key.Name);
				object o = Activator.CreateInstance(t);
				if (!singleton) return binder.Inject(o);
				value = o;
			}
			if (!injected) { injected = true; binder.Inject(value); }
			return value;
		}
	}

	public class InjectionBinder : ICrossContextInjectionBinder
	{
		readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();
		public IInjectionBinder CrossContextBinder { get; set; }

		internal void Add(InjectionBinding b) { b.owner = this; bindings[(b.key, b.name)] = b; }
		public IInjectionBinding Bind<T>() => Bind(typeof(T));
		public IInjectionBinding Bind(Type key) { var b = new InjectionBinding { key = key }; Add(b); return b; }

		public IInjectionBinding GetBinding<T>(object name = null) => GetBinding(typeof(T), name);
		public IInjectionBinding GetBinding(Type key, object name = null)
		{
			InjectionBinding b;
			if (bindings.TryGetValue((key, name), out b)) return b;
			return CrossContextBinder != null && CrossContextBinder != this ? CrossContextBinder.GetBinding(key, name) : null;
		}

		public void Unbind<T>(object name = null) => Unbind(GetBinding(typeof(T), name));
		public void Unbind(IInjectionBinding binding)
		{
			var b = binding as InjectionBinding;
			InjectionBinding x;
			if (b != null && b.owner != null && b.owner.bindings.TryGetValue((b.key, b.name), out x) && x == b) b.owner.bindings.Remove((b.key, b.name));
		}

		public T GetInstance<T>() => (T)GetInstance(typeof(T), null);
		public T GetInstance<T>(object name) => (T)GetInstance(typeof(T), name);
		public object GetInstance(Type key) => GetInstance(key, null);
		public object GetInstance(Type key, object name)
		{
			var b = GetBinding(key, name) as InjectionBinding;
			if (b == null) throw new InjectionException("No binding for " + key.FullName + (name == null ? "" : " named " + name));
			return b.Resolve(this);
		}

		// Fills the [Inject] members of target (args: values by type for unnamed members, e.g. a signal's arguments), then runs its [PostConstruct] methods.
		public object Inject(object target, IDictionary<Type, object> args = null)
		{
			foreach (MemberInfo m in target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				var a = m.GetCustomAttribute<Inject>();
				if (a == null) continue;
				var p = m as PropertyInfo; var f = m as FieldInfo;
				Type t = p != null ? p.PropertyType : f.FieldType;
				object v;
				if (a.name != null || args == null || !args.TryGetValue(t, out v)) v = GetInstance(t, a.name);
				if (p != null) p.SetValue(target, v); else f.SetValue(target, v);
			}
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				if (m.GetCustomAttribute<PostConstruct>() != null) m.Invoke(target, null);
			return target;
		}
	}
}
