/*
 * Supplies fixed answers under "FLAME_THROWER": isLocal is true, the other flags are false, and
 * the spawn point is "GFX_FLAME_THROWER".
 */
using UnityEngine;

namespace zalsario
{
	public class FlameThrower : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "FLAME_THROWER";
			}
		}		

		public string url {
			get {
				return "gfx/flamethrower";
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
				return "GFX_FLAME_THROWER";
			}
		}

        public  bool isPlacedOnEnemy {
            get {
				return false;
			}
		}

        /// <summary>
        /// All components are -1, a vector shared among these descriptors only with
        /// BubbleExplosion, CameraShake, ChangeTint and the two depth entries.
        /// </summary>
        public Vector3 scaleFactor {
            get {
				return new Vector3(-1, -1, -1);
			}
		}

		public bool isPlacedAtBack {
			get {
				return false;
			}
		}
	}
}
