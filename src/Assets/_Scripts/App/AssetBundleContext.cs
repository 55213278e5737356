using UnityEngine;
using zalsario;
using strange.extensions.context.impl;
using strange.extensions.context.api;

namespace zalsario
{
public class AssetBundleContext : SignalContext {

 
 	public AssetBundleContext(MonoBehaviour contextView)
	 	: base(contextView) {
 	}

 	protected override void mapBindings() 
 	{
		base.mapBindings();
 
		if(this == firstContext)
 		{
			// This context was the first one in the scene.
			// Presumably we started the game from this view,
			// so we want to let it take care of itself as well
			// as other contexts.
		}
 
 		mediationBinder.Bind<AssetBundleUpdaterView>().To<AssetBundleUpdaterMediator>();
		// LoreViewNew gets a mediator only under these two corporate settings.
		// AssetBundleStartCommand spawns ui_lore under the same test, so both checks have to
		// change together.
		if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
		{
 			mediationBinder.Bind<LoreViewNew>().To<LoreMediator>();
		}
		commandBinder.Bind<StartSignal>().To<AssetBundleStartCommand>();
	}
 
 	// This happens after mapBindings(), and it's a nice clean
 	// way to start up your application.
	protected override void postBindings() 
	{
		base.postBindings();
	}
}
}
