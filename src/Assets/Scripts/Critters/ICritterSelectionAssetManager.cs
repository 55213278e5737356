/*
 * Keeps loaded critter selection assets under string keys, with one call to clean them all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario {
	public interface ICritterSelectionAssetManager {
		IDictionary<string, object> assets { get; set; }
		void CleanAll ();
	}
}
