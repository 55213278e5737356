/*
 * Bootstrap view that creates a BattleSkillHandlerContext around itself at Start.
 */
namespace zalsario
{
	public class BattleSkillHandlerBootstrap : strange.extensions.context.impl.ContextView
	{
		public BattleSkillHandlerBootstrap()
		{
		}
		
		void Start()
		{
			context = new BattleSkillHandlerContext(this);
		}
	}
}
