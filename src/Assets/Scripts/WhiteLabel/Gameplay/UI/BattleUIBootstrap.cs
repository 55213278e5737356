/*
 * Builds a BattleUIContext around this view when Unity calls Start.
 */
using UnityEngine;

namespace zalsario
{
	public class BattleUIBootstrap : strange.extensions.context.impl.ContextView
	{

		public BattleUIBootstrap ()
		{
		}
		
		void Start()
		{
			context = new BattleUIContext(this);
		}
	}
}
