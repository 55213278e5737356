/*
 * Loads a minigame's assets in advance from its configuration.
 */
using UnityEngine;
namespace zalsario {
	public interface IMinigamePreloader
	{
		void PreLoadAssets (IMinigameConfig minigameConfig);

	}
}
