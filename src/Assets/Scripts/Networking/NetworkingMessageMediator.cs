/*
 * Forwards every NetworkingMessageSignal dispatch to the view's SetMessage, so any code holding
 * the signal can raise a dialog; the listener lives from OnRegister to OnRemove.
 */
using UnityEngine;

namespace zalsario
{
	public class NetworkingMessageMediator : strange.extensions.mediation.impl.Mediator
	{
		[Inject]
		public NetworkingMessageView view{ get; set; }

		[Inject 
			("Networking")]
		public INetworking networking{ get; set; }

		[Inject]
		public NetworkingMessageSignal networkingMessageSignal{get;set;}

		public override void OnRegister ()
		{
			networkingMessageSignal.AddListener(OnDisplayMessage);
		}

		public override void OnRemove ()
		{
			networkingMessageSignal.RemoveListener(OnDisplayMessage);
		}

		void OnDisplayMessage(string message, NETWORKING_MESSAGE_TYPE type, NetworkingMessageHandler callback)
		{
			view.SetMessage(message, type, callback);
		}
	}
}
