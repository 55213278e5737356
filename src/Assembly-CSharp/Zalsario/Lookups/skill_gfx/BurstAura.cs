/*
 * Supplies fixed answers under "BURST_AURA", with isLocal and isArena both true and a named spawn
 * point; no state, so any instance answers alike.
 */
using UnityEngine;

namespace zalsario
{
	public class BurstAura : ISkillGFXTypeLookup
	{
		public string name {
			get {
				return "BURST_AURA";
			}
		}		
		
		/// <summary>
		/// The path does not follow the key's spelling.
		/// </summary>
		public string url {
			get {
				return "gfx/burst_fx";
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
				return "GFX_BURST_AURA";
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
