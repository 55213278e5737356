/*
 * Supplies fixed answers for the "BOULDER_BULLET" key: all four flags return false and the spawn
 * point is "GFX_EARTH_BOULDER_BULLET".
 */
using UnityEngine;
namespace zalsario
{
	public class BoulderBullet : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "BOULDER_BULLET";
			}
		}		
		
		public string url {
			get {
				return "gfx/boulder_bullet";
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

		/// <summary>
		/// Spelled independently of the key, so renaming one does not rename the other.
		/// </summary>
		public string spawnPtName {
			get {
				return "GFX_EARTH_BOULDER_BULLET";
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
