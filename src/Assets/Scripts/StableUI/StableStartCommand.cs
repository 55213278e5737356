/*
 * Runs when the stable context's StartSignal fires and only writes STABLE LOADED to the Unity log.
 */
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;				
using strange.extensions.signal.impl;
using System.Security.Cryptography;

namespace zalsario {
	public class StableStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		[Inject]
		public IGameSettingsModel gameSettingsModel { get; set; }

		public StableStartCommand()
		{}

		public override void Execute()
		{
			Debug.Log("STABLE LOADED");
		}	
	}
}
