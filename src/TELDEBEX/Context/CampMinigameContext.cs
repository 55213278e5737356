using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace zalsario {
	public class CampMinigameBootstrap : ContextView
	{
	}
	
	public class CampMinigameContext 
		: SignalContext
	{
		/// constructor
		public CampMinigameContext (MonoBehaviour contextView)
			: base (contextView)
		{			
		}
    }
}
