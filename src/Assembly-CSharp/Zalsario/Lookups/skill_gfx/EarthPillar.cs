/*
 * Supplies fixed answers under "EARTH_PILLAR"; it matches EarthClamp in every getter except name
 * and url, with three true flags and an empty spawnPtName.
 */
using UnityEngine;

namespace zalsario
{
	public class EarthPillar : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "EARTH_PILLAR";
			}
		}		
		
		public string url {
			get {
				return "gfx/earth_pillar";
			}
		}
		
		public bool isLocal {
			get {
				return true;
			}
		}

		public bool isArena{
			get{
				return true;
			}
		}

		public string spawnPtName {
			get {
				return string.Empty;
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return true;
			}
		}

		/// <summary>
		/// Unlike FirePillar, which returns (1, -1, -1).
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
