/*
 * Command that first removes the preloader, then either shows the asset bundle updater UI under
 * the context view or, when asset bundles are turned off, dispatches the bundles-updated signal at
 * once. For two corporate settings a lore UI is also added.
 */
using strange.extensions.command.impl;
using UnityEngine;
using zalsario;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace zalsario
{
public class AssetBundleStartCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public AssetBundlesUpdatedSignal assetBundlesUpdatedSignal { get; set; }

    [Inject("Networking")]
    public INetworking networking {get; set;}

    [Inject]
    public UnloadPreloaderSignal unloadPreloaderSignal {get;set;}

    [Inject]
    public LoadMainContextNewSignal loadMainContextNewSignal {get; set;}


    public override void Execute () {
        unloadPreloaderSignal.Dispatch();

        if(AssetBundleManager.useAssetBundles)
        {
            GameObject updaterPrefab = ((GameObject)GameObject.Instantiate(Resources.Load<GameObject>("ui_assetbundle_ngui")));
            updaterPrefab.transform.parent = contextView.transform;
            // Panel depth 2 sets this panel's draw order among the NGUI panels under the context
            // view.
            updaterPrefab.GetComponent<UIPanel>().depth = 2;
            if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
            {
                // The updaterPrefab variable is reused for the lore instance; the updater was
                // already parented above.
                updaterPrefab = ((GameObject)GameObject.Instantiate(Resources.Load<GameObject>("ui_lore")));
                if(updaterPrefab != null)
                {
                    updaterPrefab.transform.parent = contextView.transform;
                }
            }
        }
        else
        {
            assetBundlesUpdatedSignal.Dispatch();
        }
    }
	
}
}
