/*
 * Supplies fixed answers that SkillGFXLookup stores under "ANGLE_HOLY_BLAST"; every getter returns
 * a literal, so all instances give identical answers.
 */
using UnityEngine;

namespace zalsario
{
	public class AngleHolyBlast : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "ANGLE_HOLY_BLAST";
			}
		}		
		
		public string url {
			get {
				return "gfx/angle_holy_blast";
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
				return false;
			}
		}

		/// <summary>
		/// The first component is 1 and the other two are -1, unlike most of these descriptors.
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
