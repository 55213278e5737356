using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class DodgeBootstrap : ContextView
	{
		void Awake()
		{
			context = new DodgeContext(this);
		}
	}
}
