/*
 * Command run on StartSignal, which receives the battle configuration by injection.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace zalsario
{
	public class BattleSkillHandlerStartCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public IBattleConfig battleConfig{get;set;}

		public override void Execute()
		{
		}
	}
}
