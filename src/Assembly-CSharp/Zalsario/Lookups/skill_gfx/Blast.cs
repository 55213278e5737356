/*
 * Supplies fixed answers filed under "BLAST" in SkillGFXLookup, pairing the asset path with the
 * spawn point "GFX_BLAST"; the getters hold no state.
 */
using UnityEngine;

namespace zalsario
{
	public class Blast : ISkillGFXTypeLookup
	{
		/// <summary>
		/// Exact, case-sensitive key; "Blast" would not be found.
		/// </summary>
		public string name {
			get {
				return "BLAST";
			}
		}		
		
		public string url {
			get {
				return "gfx/blast";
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
				return "GFX_BLAST";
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
