/*
 * Runs after quest preloading and passes the injected shared quest manager to the quest config's
 * Init, so the config is set up against the same manager the other commands use.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace zalsario
{
	public class PostPreLoadQuestCommand : Command
	{	    
		[Inject]
	    public IQuestPreLoader questPreloader { get; set; }
	    
	    [Inject]
	    public IQuestConfig questConfig { get; set; }
		
		[Inject]
		public IQuestManager questManager { get; set; }
		
		[Inject]
	    public IQuestAssetManager assetManager { get; set; }
		
		[Inject]
	    public IPlayer player { get; set; }
	    
	    public override void Execute()
	    {		
			questConfig.Init(questManager);
	    }
	}
}
