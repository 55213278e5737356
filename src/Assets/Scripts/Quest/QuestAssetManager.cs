/*
 * Two string-keyed caches of loaded objects: one for critter selection, built on a generic
 * dictionary, and one for quests, built on a non-generic IDictionary. The quest cache is filled by
 * LoadRegionCommand and read by QuestRegionUIInitCommand. CleanAll copies the enumerated entries
 * into a list, clears the dictionary, and then destroys every copied element that tests as a
 * GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	public class CritterSelectionAssetManager : ICritterSelectionAssetManager {
		
		public IDictionary<string, object> assets { get; set; }
		
		public CritterSelectionAssetManager ()
		{
			assets = new Dictionary<string, object>();
		}
		
		public void CleanAll() {
			List<object> containedObjs = new List<object>();
			// Entries are copied out before Clear because a dictionary cannot be changed while it
			// is being enumerated.
			foreach(object obj in assets) {
			   containedObjs.Add(obj);
			}
			
			assets.Clear();
			for(int i = 0; i < containedObjs.Count; ++i)
			{
				if(containedObjs[i] is GameObject) {
					GameObject.Destroy((GameObject)containedObjs[i]);
				}
			}
			
			containedObjs.Clear();
		}
		
	}
	
	public class QuestAssetManager : IQuestAssetManager {
		
		/// <summary>
		/// Typed as the non-generic IDictionary, so reading a missing key returns null instead of
		/// throwing, and LoadRegionCommand relies on that.
		/// </summary>
		public IDictionary assets { get; set; }
		
		public QuestAssetManager ()
		{
			assets = new Dictionary<string, object>();
		}
		
		public void CleanAll() {
			List<object> containedObjs = new List<object>();
			foreach(object obj in assets) {
			   containedObjs.Add(obj);
			}
			
			assets.Clear();
			for(int i = 0; i < containedObjs.Count; ++i)
			{
				if(containedObjs[i] is GameObject) {
					GameObject.Destroy((GameObject)containedObjs[i]);
				}
			}
			
			containedObjs.Clear();
		}
		
	}
}
