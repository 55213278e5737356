/*
 * Applies minigame effects to game objects and clears them, and loads effect assets through a
 * MonoBehaviour.
 */
using UnityEngine;
namespace zalsario {
	public interface IGFXManager
	{
		
		void ApplyMinigameGFX(GameObject triggeringGO, string gfxName, bool isGround, MINIGAME_TYPE mt = MINIGAME_TYPE.NONE);
		void ClearGFXOnMiniGame(GameObject go);
		void InitLoadAssets(MonoBehaviour mb);
	}
}
