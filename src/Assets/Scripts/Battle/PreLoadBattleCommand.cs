/*
 * Command that seeds Unity's global random generator from the battle config's seed, then hands
 * that config to the battle preloader so it can load the assets.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
	public class PreLoadBattleCommand : Command
	{
		[Inject]
		public IBattlePreLoader battlePreLoader { get; set; }
		
		[Inject]
		public IBattleConfig battleConfig { get; set; }
		
		[Inject]
		public LoadPreloaderSignal loadPreloader { get; set; }
		
		public override void Execute ()
		{
			UnityEngine.Random.seed = battleConfig.randomSeed;
			
			battlePreLoader.PreLoadAssets(battleConfig);
		}
	}
}
