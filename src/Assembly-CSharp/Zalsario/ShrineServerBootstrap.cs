/*
 * Creates the ShrineServerContext for the shrine server object when this component starts.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class ShrineServerBootstrap : ContextView
	{
		public ShrineServerBootstrap()
		{
		}

		void Start()
		{
			context = new ShrineServerContext(this);
		}
	}
}
