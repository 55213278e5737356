/*
 * Starts quest asset preloading by handing the injected quest config to the injected preloader's
 * PreLoadAssets; this command does nothing else.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace zalsario
{
    public class PreLoadQuestCommand : Command
    {
        [Inject] 
        public IQuestPreLoader questPreLoader { get; set; }
        
        [Inject]
        public IQuestConfig questConfig { get; set; }
        
        public override void Execute()
        {
            questPreLoader.PreLoadAssets(questConfig);
        }
    }
}
