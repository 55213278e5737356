/*
 * Command that only logs when run; it changes no battle state.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
	public class EndBattleCommand : Command
	{
		public EndBattleCommand()
		{
		}

		public override void Execute()
		{
			Debug.Log("in EndBattleCommand");

		}
	}
}
