/*
 * Contract for a store of quest assets in a non-generic dictionary, emptied through CleanAll.
 */
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	public interface IQuestAssetManager
	{
		IDictionary assets { get; set; }

		void CleanAll();
	}
}
