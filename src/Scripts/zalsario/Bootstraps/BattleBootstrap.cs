/*
 * Creates a BattleContext bound to this view when Unity calls Start.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class BattleBootstrap : ContextView
	{		
		void Start()
		{
			context = new BattleContext(this);
		}
	}
}
