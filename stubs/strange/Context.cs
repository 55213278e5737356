// Stand-in for StrangeIoC's contexts (StrangeIoC isn't here): a ContextView's context maps its bindings, mediates the views under it and launches.
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.api
{
	public interface IContext
	{
		void AddView(object view);
		void RemoveView(object view);
		void OnRemove();
	}
}

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }
		public bool registeredWithContext { get; set; }
		protected virtual void OnDestroy() { if (context != null) context.OnRemove(); context = null; }
	}

	public class Context : IContext
	{
		public static Context firstContext;
		public object contextView { get; set; }

		public Context(MonoBehaviour view, ContextStartupFlags flags)
		{
			if (firstContext == null || (GameObject)firstContext.contextView == null) firstContext = this;
			contextView = view.gameObject;
			var cv = view as IContextView;
			if (cv != null) cv.context = this;
			addCoreComponents();
			if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0) Start((flags & ContextStartupFlags.MANUAL_LAUNCH) == 0);
		}

		public Context(MonoBehaviour view, bool autoStartup) : this(view, autoStartup ? ContextStartupFlags.AUTOMATIC : ContextStartupFlags.MANUAL_MAPPING | ContextStartupFlags.MANUAL_LAUNCH) {}

		protected virtual void addCoreComponents() {}
		protected virtual void mapBindings() {}
		protected virtual void postBindings() {}

		public virtual Context Start(bool launch = true)
		{
			mapBindings();
			postBindings();
			if (launch) Launch();
			return this;
		}

		public virtual void Launch() {}
		public virtual void AddView(object view) {}
		public virtual void RemoveView(object view) {}
		public virtual void OnRemove() { if (firstContext == this) firstContext = null; }
	}

	public class CrossContext : Context
	{
		public ICrossContextInjectionBinder injectionBinder { get; private set; }

		public CrossContext(MonoBehaviour view, ContextStartupFlags flags = ContextStartupFlags.AUTOMATIC) : base(view, flags) {}
		public CrossContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) {}

		// A context's bindings made CrossContext live in the first context's cross binder, seen by every later context.
		protected override void addCoreComponents()
		{
			injectionBinder = new InjectionBinder();
			injectionBinder.CrossContextBinder = firstContext == this ? new InjectionBinder() : ((CrossContext)firstContext).injectionBinder.CrossContextBinder;
			injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
			injectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
		}
	}

	public class MVCSContext : CrossContext
	{
		public SignalCommandBinder commandBinder { get; private set; }
		public MediationBinder mediationBinder { get; private set; }
		readonly List<View> pending = new List<View>();
		bool started;

		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags = ContextStartupFlags.AUTOMATIC) : base(view, flags) {}
		public MVCSContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) {}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			commandBinder = new SignalCommandBinder(injectionBinder);
			mediationBinder = new MediationBinder(injectionBinder);
		}

		// After the bindings: the ContextView itself is injected and the views that woke early (or sit under it unregistered) are mediated.
		protected override void postBindings()
		{
			base.postBindings();
			var go = (GameObject)contextView;
			if (go == null) return;
			var cv = go.GetComponent<ContextView>();
			if (cv != null) injectionBinder.Inject(cv);
			foreach (View v in go.GetComponentsInChildren<View>(true))
				if (!v.registeredWithContext && !pending.Contains(v)) pending.Add(v);
		}

		public override Context Start(bool launch = true)
		{
			base.Start(false);
			started = true;
			foreach (View v in pending.ToArray()) if (!v.registeredWithContext) mediationBinder.Register(v, this);
			pending.Clear();
			if (launch) Launch();
			return this;
		}

		public override void AddView(object view)
		{
			var v = (View)view;
			if (v.registeredWithContext) return;
			if (started) mediationBinder.Register(v, this);
			else if (!pending.Contains(v)) pending.Add(v);
		}

		public override void RemoveView(object view) { mediationBinder.Remove((View)view); }

		public override void OnRemove()
		{
			commandBinder.OnRemove();
			base.OnRemove();
		}
	}
}
