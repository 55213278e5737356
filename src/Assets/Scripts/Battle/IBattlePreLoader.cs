/*
 * Declares how a battle's assets are loaded ahead of time from its battle config.
 */
using UnityEngine;
namespace zalsario {
	public interface IBattlePreLoader 
	{
		void PreLoadAssets (IBattleConfig battleConfig);
	}
}
