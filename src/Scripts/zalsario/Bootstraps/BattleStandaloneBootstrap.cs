/*
 * Each time the object is enabled, it adds an AudioListener if one is missing, copies the
 * inspector's useAssetBundles flag into AssetBundleManager, and then creates a
 * BattleStandaloneContext.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class BattleStandaloneBootstrap : ContextView
	{
		public bool useAssetBundles = false;
		public Color testColor;

		void Start()
		{

		}

		void OnEnable()
		{
			if(gameObject.GetComponent<AudioListener>() == null)
			{
				gameObject.AddComponent<AudioListener>();
			}

			AssetBundleManager.useAssetBundles = useAssetBundles;

			context = new BattleStandaloneContext(this);
		}
	}
}
