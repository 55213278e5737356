/*
 * Tells the user the connection failed or was lost. When the message's callback fires, whatever
 * its bool result, it shows a full-screen preloader, disconnects, and resets the app through both
 * the reset signal and the bootstrap's ResetApp. The disconnect handler removes itself when it
 * runs, so each disconnection triggers the reset once.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using AssemblyCSharp;
using System.Xml.Serialization;


using com.shephertz.app42.paas.sdk.csharp.user;

using com.shephertz.app42.paas.sdk.csharp.avatar;
using com.shephertz.app42.paas.sdk.csharp.storage;
using strange.extensions.context.api;

namespace zalsario
{
	public class KickUserCommand : Command {
		#region INJECTIONS
		[Inject("Networking")] public INetworking networking{ get; set; }
		[Inject] public NetworkingMessageSignal networkingMessageSignal{ get; set; }
		[Inject] public LoadPreloaderSignal loadPreloader { get; set; }
		[Inject] public ResetAppSignal resetAppSignal { get; set; }
		#endregion

		#region CONSTRUCTOR/COMMANDING
		public KickUserCommand(){}

		public override void Execute ()
		{
			networkingMessageSignal.Dispatch( "You are unable to connect or may have been disconnected. Please try again.", NETWORKING_MESSAGE_TYPE.OK, OnKickUser );
		}

		private void OnKickUser(bool result) {
			
			loadPreloader.Dispatch("noText", PRELOADER_TYPE.WHOLE_SCREEN);
			// Subscribing before Disconnect means a disconnection reported during the call is
			// still handled.
			networking.OnNetworkingDisconnected += HandleOnNetworkingDisconnected;
			networking.Disconnect(false);

		}

		private void HandleOnNetworkingDisconnected(){
			networking.OnNetworkingDisconnected -= HandleOnNetworkingDisconnected;
			resetAppSignal.Dispatch();
			MainBootstrap.mainBootStrap.ResetApp();
		}
		#endregion

		#region EVENTHANDLING

		#endregion

		#region METHODS

		#endregion
	}
}
