/*
 * Contract for preloading the quest assets that a quest config describes.
 */
using UnityEngine;

namespace zalsario
{
	public interface IQuestPreLoader
	{
		void PreLoadAssets(IQuestConfig questConfig);
	}

}
