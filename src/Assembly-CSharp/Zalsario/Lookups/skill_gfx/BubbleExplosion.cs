/*
 * Supplies fixed answers that SkillGFXLookup files under "BUBBLE_EXPLODE", not under the class
 * name, so callers must use that string.
 */
using UnityEngine;

namespace zalsario
{
	public class BubbleExplosion : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "BUBBLE_EXPLODE";
			}
		}		

		public string url {
			get {
				return "gfx/bubbleblast";
			}
		}

        public bool isLocal
        {
			get {
				return false;
			}
		}
		
		public bool isArena{
			get{
				return false;
			}
		}

        public string spawnPtName
        {
			get {
				return "GFX_WATER_BUBBLE_EXPLOSION";
			}
		}

		public  bool isPlacedOnEnemy {
			get {
				return false;
			}
		}

		/// <summary>
		/// All three components are -1 here, where most of these descriptors use (-1, 1, 1).
		/// </summary>
		public Vector3 scaleFactor {
			get {
				return new Vector3(-1, -1, -1);
			}
		}

		public bool isPlacedAtBack {
			get {
				return false;
			}
		}
	}
}
