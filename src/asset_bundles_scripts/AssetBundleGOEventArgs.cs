/*
 * Event data that pairs a GameObject with a Material for its listeners.
 */
using System;

namespace zalsario{
	public class AssetBundleGOEventArgs : EventArgs{
		public UnityEngine.GameObject GO;
		public UnityEngine.Material mat;
	}
}
