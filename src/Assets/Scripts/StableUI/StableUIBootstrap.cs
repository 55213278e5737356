/*
 * Creates a StableUIContext for this view when Unity calls Start.
 */
using UnityEngine;

namespace zalsario
{
	public class StableUIBootstrap : strange.extensions.context.impl.ContextView
	{
		public StableUIBootstrap()
		{
			
		}

		void Start()
		{
			context = new StableUIContext(this);
		}
	}

}
