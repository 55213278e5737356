/*
 * Creates the UI scene's signal context when this object starts.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

using UnityEngine;

namespace zalsario
{
	public class UIBootstrap : ContextView
	{
		void Start()
		{
			context = new UIContext(this);
		}
	}
}
