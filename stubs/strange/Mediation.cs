// Stand-in for StrangeIoC's mediation (StrangeIoC isn't here): views register with their context on waking and get their mediators beside them.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.api
{
	public interface IView
	{
		bool registeredWithContext { get; set; }
	}
}

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour, IView
	{
		public bool registeredWithContext { get; set; }
		internal IContext registeredContext;
		internal readonly List<Mediator> mediators = new List<Mediator>();

		protected virtual void Awake() { if (!registeredWithContext) BubbleToContext(false); }
		protected virtual void Start() { if (!registeredWithContext) BubbleToContext(true); }
		protected virtual void OnDestroy() { if (registeredContext != null) registeredContext.RemoveView(this); }

		// The nearest ContextView above registers the view once it holds its context; with none above, the first context does.
		void BubbleToContext(bool finalTry)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				var cv = t.GetComponent<ContextView>();
				if (cv == null) continue;
				if (cv.context != null) cv.context.AddView(this);
				return;
			}
			if (finalTry && Context.firstContext != null) Context.firstContext.AddView(this);
		}
	}

	public class Mediator : MonoBehaviour
	{
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView { get; set; }
		public virtual void PreRegister() {}
		public virtual void OnRegister() {}
		public virtual void OnRemove() {}
	}

	public class MediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();
		public MediationBinding To<T>() { mediators.Add(typeof(T)); return this; }
	}

	public class MediationBinder
	{
		readonly IInjectionBinder injector;
		readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

		public MediationBinder(IInjectionBinder injectionBinder) { injector = injectionBinder; }

		public MediationBinding Bind<T>()
		{
			MediationBinding b;
			if (!bindings.TryGetValue(typeof(T), out b)) bindings[typeof(T)] = b = new MediationBinding();
			return b;
		}

		// Injects the view, then adds each bound mediator beside it, injected with the view as its own type, and registers it.
		internal void Register(View view, IContext context)
		{
			view.registeredWithContext = true;
			view.registeredContext = context;
			// as StrangeIoC's injectViewAndChildren: the views below a registering view register with it
			foreach (View child in view.GetComponentsInChildren<View>(true))
				if (!child.registeredWithContext) Register(child, context);
			injector.Inject(view);
			for (Type t = view.GetType(); t != typeof(View); t = t.BaseType)
			{
				MediationBinding b;
				if (!bindings.TryGetValue(t, out b)) continue;
				var args = new Dictionary<Type, object> { [t] = view, [view.GetType()] = view };
				foreach (Type m in b.mediators)
				{
					var mediator = view.gameObject.AddComponent(m) as Mediator;
					if (mediator == null) continue;
					injector.Inject(mediator, args);
					view.mediators.Add(mediator);
					mediator.PreRegister();
					mediator.OnRegister();
				}
				return;
			}
		}

		internal void Remove(View view)
		{
			foreach (Mediator m in view.mediators) m.OnRemove();
			view.mediators.Clear();
			view.registeredContext = null;
		}
	}
}
