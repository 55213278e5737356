/*
 * Creates an AssetBundleContext bound to this view once Unity calls Start.
 */
using UnityEngine;
using strange.extensions.context.impl;
using zalsario;

namespace zalsario
{
public class AssetBundleBootstrap : ContextView {

 	public AssetBundleBootstrap () {
 	}
 	
 	void Start () {
		context = new AssetBundleContext(this);
 	}
}
}
