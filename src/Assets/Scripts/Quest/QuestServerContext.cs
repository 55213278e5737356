/*
 * Sets up a Strange IoC context for the quest server scene. The bootstrap view creates the context
 * in Unity's Start. The context's bindings map StartSignal to QuestServerStartCommand, whose
 * Execute has an empty body, so dispatching the start signal runs that command without further
 * effect.
 */
using strange.extensions.context.impl;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
	public class QuestServerBootstrap : ContextView
	{
	    // Use this for initialization
		void Start () {
	        context = new QuestServerContext(this);
		}
	}

	public class QuestServerContext : SignalContext
	{
	    public QuestServerContext(MonoBehaviour contextView) : base(contextView)
	    {
	    }
	    protected override void mapBindings()
	    {
	        // The base mappings run first, so the signal and command binders exist before this
	        // context adds its own binding.
	        base.mapBindings();
	        if (firstContext == this)
	        {
	            //Cross-Context Singletons go here
	        }
			commandBinder.Bind<StartSignal>().To<QuestServerStartCommand>();
	    }
		
	    protected override void postBindings()
	    {
			base.postBindings();
	    }
	}

	public class QuestServerStartCommand : Command
	{
	    [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	    public GameObject contextView { get; set; }
	    
	    public override void Execute()
	    {
	    }
	}
}
