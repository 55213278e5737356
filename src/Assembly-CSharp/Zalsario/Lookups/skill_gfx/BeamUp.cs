/*
 * Supplies fixed answers for the "BEAM_UP" graphic through the shared instance SkillGFXLookup
 * returns; with no fields, the getters cannot change between calls.
 */
using UnityEngine;

namespace zalsario
{
	public class BeamUp : ISkillGFXTypeLookup
	{
		/// <summary>
		/// Renaming this string changes the key callers must pass.
		/// </summary>
		public string name {
			get {
				return "BEAM_UP";
			}
		}		
		
		public string url {
			get {
				return "gfx/beam_up";
			}
		}
		
		public bool isLocal {
			get {
				return false;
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

		public Vector3 scaleFactor {
			get {
				return new Vector3(-1 ,1 ,1);
			}
		}

		public bool isPlacedAtBack {
			get {
				return false;
			}
		}
	}
}
