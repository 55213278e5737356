/*
 * Supplies fixed answers under "FADE_OUT"; every getter but name returns the same value as
 * GfxFadeIn.
 */
using UnityEngine;

namespace zalsario
{
	public class GfxFadeOut : ISkillGFXTypeLookup
	{
		/// <summary>
		/// The key is the only thing that tells this entry apart from "FADE_IN".
		/// </summary>
		public string name {
			get {
				return "FADE_OUT";
			}
		}		
		
		public string url {
			get {
				return string.Empty;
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
