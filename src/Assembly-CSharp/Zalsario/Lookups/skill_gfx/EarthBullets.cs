/*
 * Supplies fixed answers under "EARTH_BULLETS", returning the same flags and scale as FireBullets
 * with its own path and spawn point.
 */
using UnityEngine;

namespace zalsario
{
	public class EarthBullets : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "EARTH_BULLETS";
			}
		}		
		
		public string url {
			get {
				return "gfx/bullet_fx_earth";
			}
		}
		
		public bool isLocal {
			get {
				return true;
			}
		}

		public bool isArena{
			get{
				return false;
			}
		}

		/// <summary>
		/// The spawn point name is the key with a "GFX_" prefix.
		/// </summary>
		public string spawnPtName {
			get {
				return "GFX_EARTH_BULLETS";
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
