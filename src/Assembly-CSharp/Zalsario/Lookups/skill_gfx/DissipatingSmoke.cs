/*
 * Supplies fixed answers under "DISSIPATING_SMOKE"; the path and spawn point follow the key, every
 * flag is false, and instances carry no state.
 */
using UnityEngine;

namespace zalsario
{
	public class DissipatingSmoke : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "DISSIPATING_SMOKE";
			}
		}		
		
		public string url {
			get {
				return "gfx/dissipating_smoke";
			}
		}
		
		/// <summary>
		/// The same false as the other smoke entries, DashSmoke and DustSmoke.
		/// </summary>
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
				return "GFX_DISSIPATING_SMOKE";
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
