/*
 * Creates the ShrineUIContext for the shrine interface when this component starts.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class ShrineUIBootstrap : ContextView
	{
		public ShrineUIBootstrap()
		{
		}
		
		void Start()
		{
			context = new ShrineUIContext(this);
		}
	}
}
