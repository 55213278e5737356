/*
 * Supplies fixed answers under "DUST_SMOKE"; every flag returns false and the spawn point is
 * "GFX_DUST_SMOKE".
 */
using UnityEngine;

namespace zalsario
{
	public class DustSmoke : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "DUST_SMOKE";
			}
		}		
		
		/// <summary>
		/// The path adds a suffix the key lacks, so it cannot be derived from name.
		/// </summary>
		public string url {
			get {
				return "gfx/dust_smoke_main";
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
				return "GFX_DUST_SMOKE";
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
