/*
 * Keeps a per-instance dictionary of loaded battle assets keyed by name. It also keeps a static
 * table, filled once by the static constructor, that maps minigame effect names to resource paths.
 * CleanAll empties the dictionary and destroys every GameObject value in it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace zalsario
{
	public class GFXAssetManager : IBattleAssetManager
	{
		public IDictionary<string, object> assets { get; set; }
		
		public static IDictionary<string, string> defaultAssetUrls { get; set; }
		
		static GFXAssetManager()
		{
			defaultAssetUrls = new Dictionary<string, string>
			{
				{"minigame_run", "gfx/dash_smoke"},
				{"minigame_land", "gfx/rising_smoke"},
				{"minigame_jump", "gfx/dust_smoke_main"},
			};
		}
		
		public GFXAssetManager()
		{
			assets = new Dictionary<string, object>();
		}
		
		public void CleanAll()
		{
			// Values are copied out first so the dictionary can be cleared before the objects are
			// destroyed; non-GameObject values are simply dropped.
			List<object> obs = new List<object> ();
			foreach ( object o in assets.Values)
				obs.Add (o);
			
			assets.Clear();
			for(int i = 0; i < obs.Count; i++)
			{
				if(obs[i] is GameObject) 
					Object.Destroy((GameObject)obs[i]);
			}
			obs.Clear();
		}
	}
}
