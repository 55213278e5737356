/*
 * Command whose Execute tells the injected networking service that asset bundles were updated,
 * provided a context view was injected.
 */
using strange.extensions.command.impl;
using UnityEngine;
using zalsario;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace zalsario
{
public class AssetBundlePostLoadCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public InitializeNetworkSignal initializeNetworkSignal { get; set; }

    /// <summary>
    /// Bound by the "Networking" name, so the injection must match that key rather than the type
    /// alone.
    /// </summary>
    [Inject("Networking")]
    public INetworking networking { get; set; }

    [Inject]
    public StartMainMenuSignal startMainMenuSignal {get; set;}

	[Inject]
	public IGameSettingsModel gameSettingsModel {get; set;}
	
	[Inject]
	public LoadSubContextSignal loadContextSignal {get; set;}
	
	[Inject]
	public LoadMainContextNewSignal loadMainContextNewSignal {get; set;}	

    [Inject]
    public LoadMainABContextSignal loadMainABContextSignal {get; set;}

    public override void Execute()
    {
        // A null context view ends the command after a warning, so the networking service is not
        // notified.
        if (contextView == null)
        {
            Debug.LogWarning("contetxview for asset bundle postload is null, skipping...");
            return;
        }

        networking.OnUpdatedAssetBundles();
    }

}
}
