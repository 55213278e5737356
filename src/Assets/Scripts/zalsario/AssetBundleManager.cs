/*
 * Contract for managing Unity AssetBundles. It updates local copies against online version
 * numbers; loads bundles, assets, scenes, graphics, critter models and materials; reports what is
 * loaded; and unloads or deletes bundles. Loaded bundles and their assets are looked up by the
 * remote URL string. The load methods take a MonoBehaviour reference and return nothing.
 * FileProgress and Progress expose progress as floats.
 */
using UnityEngine;
using System;

namespace zalsario
{
    public interface IAssetBundleManager
    {
        /// <summary>
        /// Load results arrive through these events, or through the handler or callback that some
        /// load methods take as an argument.
        /// </summary>
        event EventHandler<AssetBundleEventArgs> OnAssetBundlesUpdated;
        event EventHandler<AssetBundleEventArgs> OnAssetBundleLoaded;
        event EventHandler<AssetBundleGOEventArgs> OnAssetBundleGFXAssetLoaded;
        event EventHandler<AssetBundleGOEventArgs> OnAssetBundleAssetLoaded;
        event EventHandler<AssetBundleGOEventArgs> OnAssetBundleCritterMaterialLoaded;

        void UpdateAssetBundles(string[] paths, uint[] onlineVersions, MonoBehaviour mbRef);

        void UpdateDelayedAssetBundles(string[] paths, uint[] onlineVersions, MonoBehaviour mbRef);

        void LoadLocalAssetBundle(string remoteUrl, MonoBehaviour mbRef, EventHandler<AssetBundleEventArgs> abea);

        void LoadLocalAssetBundleCompressed(string remoteUrl, MonoBehaviour mbRef, EventHandler<AssetBundleEventArgs> abea);

        bool IsAssetBundleLoaded(string remoteUrl);

        AssetBundle GetLoadedAssetBundle(string remoteUrl);

        UnityEngine.Object LoadAssetBundleAsset(string remoteUrl, string assetName);

        UnityEngine.Object LoadAssetBundleAsset(string remoteUrl, string assetName, Type assetType);

        void UnloadLocalAssetBundle(AssetBundle ab, bool unloadAllLoadedAssets);

        void UnloadAllLocalAssetBundles(bool unloadAllLoadedAssets);

        void DeleteAssets(string[] deleteAssetList);

        float FileProgress();

        float Progress();

        void LoadAssetBundleCritter(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef);

        void LoadAssetBundleCritter(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef, EventHandler<AssetBundleGOEventArgs> callback);

        void LoadAssetBundleGFX(string gfxUrl, MonoBehaviour mbRef);

        void LoadAssetBundleScene(string sceneName, MonoBehaviour mbRef);

        void UnloadAllAssetBundleScenes(bool unloadAllLoadedAssets);

        void LoadAssetBundleCritterMaterial(string matName, MonoBehaviour mbRef);
    }
}
