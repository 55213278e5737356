/*
 * Supplies fixed answers under "DIRT_GUST": all four flags are false, the spawn point is
 * "GFX_DIRT_GUST", and the scale is (-1, 1, 1).
 */
using UnityEngine;

namespace zalsario
{
	public class DirtGust : ISkillGFXTypeLookup
	{
		/// <summary>
		/// SkillGFXLookup reads this once in its static constructor, so it must differ from every
		/// other descriptor's name.
		/// </summary>
		public string name {
			get {
				return "DIRT_GUST";
			}
		}		
		
		public string url {
			get {
				return "gfx/dirt_gust";
			}
		}
		
		public bool isLocal {
			get {
				return false;
			}
		}

		public bool isArena{
			get{
				return false;
			}
		}

		public string spawnPtName {
			get {
				return "GFX_DIRT_GUST";
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return false;
			}
		}

		public Vector3 scaleFactor {
			get {
				return new Vector3(-1, 1, 1);
			}
		}

		public bool isPlacedAtBack {
			get {
				return false;
			}
		}
	}
}
