/*
 * This command is bound to StartSignal by the quest context, and its Execute performs no work.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace zalsario
{
	public class QuestStartCommand : Command
	{
		public QuestStartCommand()
		{
			//nothing
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{get;set;}
		[Inject]
		public IGameSettingsModel gameSettingsModel{get;set;}
		
		public override void Execute()
		{
			//nothing
		}
	}
}
