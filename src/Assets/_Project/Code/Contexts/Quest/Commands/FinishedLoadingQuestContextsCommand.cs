/*
 * After every quest context has loaded, this command seeds the shared quest config with the
 * player's stored progress and lets the config correct it against the player. It then hands the
 * player to the quest manager and starts quest preloading. Both steps run before the preload
 * signal, so the preload commands see prepared state.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.sequencer.api;
using strange.extensions.sequencer.impl;
using strange.extensions.dispatcher.api;
using AssemblyCSharp;

namespace zalsario
{
	public class FinishedLoadingQuestContextsCommand : Command
	{
		public FinishedLoadingQuestContextsCommand()
		{
			//nothing
		}
		
		[Inject]
		public IQuestConfig questConfig{get;set;}
		[Inject]
		public IQuestManager questManager{get;set;}
		[Inject]
		public PreLoadQuestSignal preLoadQuestSignal{get;set;}
		[Inject]
		public LoadRegionSignal loadRegionSignal{get;set;}
		[Inject]
		public IPlayer player {get;set;}
		[Inject("Networking")]
		public INetworking networking {get;set;}
		[Inject]
		public LoadCover loadCover {get;set;}
		[Inject]
		public IRoutineRunner routineRunner{get;set;}
		[Inject]
		public LoadPreloaderSignal loadPreloaderSignal{get;set;}
		
		public override void Execute()
		{		
			Debug.Log("finished loading all quest contexts");
					
			questConfig.progress = player.questProgress;
			
			// Verification runs after the copy, so it checks the player's current progress rather
			// than stale config data.
			questConfig.VerifyAndFixProgress(player);
			
			questManager.player = player;
			
			preLoadQuestSignal.Dispatch();
		}
	}
}
