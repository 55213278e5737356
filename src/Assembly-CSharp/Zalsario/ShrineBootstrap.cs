/*
 * Creates the shrine scene's ShrineContext when this component starts.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class ShrineBootstrap : ContextView
	{
		public ShrineBootstrap()
		{
		}
		
		void Start()
		{
			context = new ShrineContext(this);
		}
	}
}
