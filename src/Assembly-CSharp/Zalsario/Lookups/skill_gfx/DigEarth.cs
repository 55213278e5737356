/*
 * Supplies fixed answers under "DIG_EARTH", with the same asset path as EarthClamp but its own
 * spawn point and false for isPlacedOnEnemy.
 */
using UnityEngine;

namespace zalsario
{
	public class DigEarth : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "DIG_EARTH";
			}
		}		
		
		/// <summary>
		/// Shared with EarthClamp; changing it here does not change that entry.
		/// </summary>
		public string url {
			get {
				return "gfx/earth_clamp";
			}
		}
		
		public bool isLocal {
			get {
				return true;
			}
		}

		public bool isArena{
			get{
				return true;
			}
		}

		public string spawnPtName {
			get {
				return "GFX_DIG_EARTH";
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
