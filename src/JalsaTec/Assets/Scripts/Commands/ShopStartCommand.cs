/*
 * Command bound to the shop context's StartSignal. When it runs, it only writes a log line and
 * does not read its injected properties.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;

namespace zalsario {
	public class ShopStartCommand : Command
	{
		
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView{get;set;}
		
		[Inject] public IGameSettingsModel gameSettingsModel { get; set; }
		
		public ShopStartCommand() {
		}

		public override void Execute()
		{
			Debug.Log ("SHOP LOADED");
		}
	}
}
