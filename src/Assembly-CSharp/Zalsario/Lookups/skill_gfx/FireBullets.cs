/*
 * Supplies fixed answers under "FIRE_BULLETS", returning the same flags and scale as EarthBullets
 * with its own path and spawn point.
 */
using UnityEngine;

namespace zalsario
{
	public class FireBullets : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "FIRE_BULLETS";
			}
		}		
		
		/// <summary>
		/// The path puts the element last, while the key puts it first.
		/// </summary>
		public string url {
			get {
				return "gfx/bullet_fx_fire";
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

		public string spawnPtName {
			get {
				return "GFX_FIRE_BULLETS";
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
