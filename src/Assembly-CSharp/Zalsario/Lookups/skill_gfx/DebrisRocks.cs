/*
 * Supplies fixed answers under "DEBRIS_ROCKS": the four flags return false, the path and spawn
 * point both follow the key's wording, and no field holds state.
 */
using UnityEngine;

namespace zalsario
{
	public class DebrisRocks : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "DEBRIS_ROCKS";
			}
		}		
		
		public string url {
			get {
				return "gfx/debris_rocks";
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
				return "GFX_DEBRIS_ROCKS";
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return false;
			}
		}

		/// <summary>
		/// A new Vector3 is built on every get.
		/// </summary>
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
