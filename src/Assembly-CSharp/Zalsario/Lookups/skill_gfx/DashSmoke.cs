/*
 * Supplies fixed answers under "DASH_SMOKE", with every flag false and the spawn point
 * "GFX_DASH_SMOKE"; all getters return literals.
 */
using UnityEngine;

namespace zalsario
{
	public class DashSmoke : ISkillGFXTypeLookup
	{
		/// <summary>
		/// Renaming this changes the key callers must pass to GFXReference.
		/// </summary>
		public string name {
			get {
				return "DASH_SMOKE";
			}
		}		
		
		public string url {
			get {
				return "gfx/dash_smoke";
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
				return "GFX_DASH_SMOKE";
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
