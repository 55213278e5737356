/*
 * Supplies fixed answers under "FIRE_BALL", with every flag false and the spawn point
 * "GFX_FIRE_BALL".
 */
using UnityEngine;

namespace zalsario
{
	public class FireBall : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "FIRE_BALL";
			}
		}		

		/// <summary>
		/// Distinct from FlameBall, which has its own key, path and spawn point.
		/// </summary>
		public string url {
			get {
				return "gfx/fireball";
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
				return "GFX_FIRE_BALL";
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
