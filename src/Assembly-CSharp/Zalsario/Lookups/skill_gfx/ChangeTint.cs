/*
 * Supplies fixed answers under "CHANGE_TINT"; url and spawnPtName return string.Empty, and isLocal
 * is the only true flag.
 */
using UnityEngine;

namespace zalsario
{
	public class ChangeTint : ISkillGFXTypeLookup
	{
		/// <summary>
		/// GFXReference matches this key exactly; any other spelling logs a warning and yields
		/// null.
		/// </summary>
		public string name {
			get {
				return "CHANGE_TINT";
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
