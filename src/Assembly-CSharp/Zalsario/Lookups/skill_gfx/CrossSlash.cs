/*
 * Supplies fixed answers under "CROSS_SLASH", whose asset path does not follow the key's wording;
 * isLocal is true and the spawn point is "GFX_CROSS_SLASH".
 */
using UnityEngine;

namespace zalsario
{
	public class CrossSlash : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "CROSS_SLASH";
			}
		}		
		
		public string url {
			get {
				return "gfx/kamila_multiple_slash";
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
				return "GFX_CROSS_SLASH";
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return false;
			}
		}

		/// <summary>
		/// The same (-1, 1, 1) vector that most of these descriptors return.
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
