/*
 * Hides the preloader on Init; claiming marks the daily reward taken in PlayerPrefs, adds 50 gems,
 * saves the server time as last login, then syncs the player, and the callback announces the data
 * change and closes this popup.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using AssemblyCSharp;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class DailyRewardsPopUpView : View
	{
		/// <summary>
		/// Passed with the unload signal, so it names which popup gets closed.
		/// </summary>
		public POPUP_TYPE popUpType;

		[Inject]
		public IPlayer player {get;set;}

		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated {get;set;}

		[Inject]
		public UnloadPopUpSignal unloadPopupSignal { get; set; }

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void ClaimReward()
		{
			PlayerPrefs.SetInt("IS_DAILY_CLAIMED", 1);
			player.IncreaseGems(50);
			PlayerPrefs.SetString ("LAST_LOGIN", LanteviaPluginView.Instance.currentServerTime);
			// The popup stays open until this callback runs, and the callback ignores result and
			// data.
			networking.UpdatePlayer(player, OnUpdatePlayer);
		}

		private void OnUpdatePlayer(string result, object data)
		{
			Debug.Log ("ON UPDATE PLAYER");
			playerDataUpdated.Dispatch ();
			unloadPopupSignal.Dispatch (this.popUpType);
		}
	}
}
