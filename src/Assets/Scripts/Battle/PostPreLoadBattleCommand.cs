/*
 * Command that initialises the injected battle configuration by calling its Init when it runs.
 */
using strange.extensions.command.impl;

namespace zalsario
{
	public class PostPreLoadBattleCommand : Command
	{
		[Inject]
		public IBattleConfig battleConfig { get; set; }
		
		public override void Execute ()
		{
			battleConfig.Init();
		}
	}
}
