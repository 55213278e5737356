/*
 * Command bound to StartSignal in the battle UI context, which receives the context view and the
 * shared input service by injection.
 */
using strange.extensions.context.api;
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class BattleUIStartCommand : strange.extensions.command.impl.Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{get;set;}
	
		[Inject]
		public IInput tapInput{get;set;}
		
		public override void Execute()
		{
		}
	}
}
