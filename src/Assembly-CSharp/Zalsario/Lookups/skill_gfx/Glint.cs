/*
 * Supplies fixed answers under "GLINT": isLocal is true, the other flags are false, and the spawn
 * point is "GFX_GLINT".
 */
using UnityEngine;

namespace zalsario
{
	public class Glint : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "GLINT";
			}
		}		
		
		public string url {
			get {
				return "gfx/glint";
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
				return "GFX_GLINT";
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return false;
			}
		}

		/// <summary>
		/// Returns (1, -1, -1), as AngleHolyBlast and FirePillar do; most other descriptors here
		/// use (-1, 1, 1).
		/// </summary>
		public Vector3 scaleFactor {
			get {
				return new Vector3(1, -1, -1);
			}
		}

		public bool isPlacedAtBack {
			get {
				return false;
			}
		}
	}
}
