/*
 * Event data for OnAssetBundlesUpdated. updateSuccess defaults to true, so a failure has to clear
 * it.
 */
using System;
using UnityEngine;

namespace zalsario{
	public class AssetBundleEventArgs : EventArgs{
		public AssetBundle[] assetBundles;
		public int[] versions;
		public bool updateSuccess = true;
	}
}
