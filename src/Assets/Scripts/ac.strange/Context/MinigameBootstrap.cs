/*
 * Unity entry point for the minigame scene: when Start runs, it creates a MinigameContext with
 * this component as its context view.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class MinigameBootstrap : ContextView 
	{
		public MinigameBootstrap()
		{
		}

		void Start()
		{
			context = new MinigameContext(this);
		}
	}
}
