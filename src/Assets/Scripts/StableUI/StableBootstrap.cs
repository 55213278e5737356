/*
 * Creates this scene's StableContext when Unity calls Start.
 */
using UnityEngine;

namespace zalsario
{
	public class StableBootstrap : strange.extensions.context.impl.ContextView
	{
		public StableBootstrap()
		{
			
		}

		void Start()
		{
			context = new StableContext(this);
		}
	}

}
