/*
 * Supplies fixed answers under "FLAME_BALL", whose asset path does not follow the key's wording;
 * isLocal is true and the spawn point is "GFX_FLAME_BALL".
 */
using UnityEngine;

namespace zalsario
{
	public class FlameBall : ISkillGFXTypeLookup
	{
		/// <summary>
		/// Separate from "FIRE_BALL"; the two keys are distinct entries.
		/// </summary>
		public string name {
			get {
				return "FLAME_BALL";
			}
		}		
		

		public string url {
			get {
				return "gfx/rollingball_firefx";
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
				return "GFX_FLAME_BALL";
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
