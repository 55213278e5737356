/*
 * Connects the ticker view to the rest of the app. Values from TickerPausedSignal are passed to
 * the view's OnTickerPause, and the view's updatePlayerSignal starts a coroutine that sends the
 * player to the server. Listeners added in OnRegister are removed in OnRemove.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class NetworkingOnlineTickerMediator : Mediator
	{
		[Inject] public TickerPausedSignal tickerPausedSignal {get;set;}
		[Inject] public NetworkingOnlineTicker view {get; set;}

		[Inject] public IPlayer player {get;set;}
		[Inject("Networking")] public INetworking networking {get;set;}
	 
		public override void OnRegister()
		{
			view.updatePlayerSignal.AddListener(UpdatePlayer);
			this.tickerPausedSignal.AddListener(OnPause);
		}
		
		public override void OnRemove()
		{
			view.updatePlayerSignal.RemoveListener(UpdatePlayer);
			this.tickerPausedSignal.RemoveListener(OnPause);
		}
	 
		private void OnPause(bool boo)
		{
			view.OnTickerPause(boo);
		}

		private void UpdatePlayer()
		{
			StartCoroutine(ExecuteUpdatePlayerInOrder());
		}

		/// <summary>
		/// Connected players are sent with UpdatePlayer; otherwise guests are updated locally and
		/// isBusy is cleared, so the loop below ends at once. When connected, it yields every frame
		/// until networking.isBusy reads false.
		/// </summary>
		public IEnumerator ExecuteUpdatePlayerInOrder()
		{
			if(networking.isConnected)
			{
				networking.UpdatePlayer(player, OnUpdatedPlayer);
			}
			else
			{
				if(Networking.staticIsGuest)
					networking.UpdateGuestPlayer(player);
				
				networking.isBusy = false;
			}
			
			while(networking.isBusy)
			{
				//dummy wait
				yield return null;
			}
		}
		
		public void OnUpdatedPlayer(string result, object data)
		{
			
		}
	}
}
