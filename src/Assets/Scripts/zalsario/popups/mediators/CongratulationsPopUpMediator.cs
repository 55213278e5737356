/*
 * Links the congratulations view to the reward and unload signals. Pressing play now grants 50
 * gems and saves the player over the network. The save callback then broadcasts an unload for this
 * popup's type, and every listening mediator checks that type against its own view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using AssemblyCSharp;

namespace zalsario
{
	public class CongratulationsPopUpMediator : Mediator
	{
		[Inject]
		public CongratulationsPopUpView view { get;set;}

		[Inject]
		public UnloadPopUpSignal unloadPopUpSignal { get;set;}

		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public IPlayer player {get;set;}

		[Inject]
		public PlayerDataUpdatedSignal playerDataUpdated {get;set;}

		public override void OnRegister()
		{
			view.playNowSignal.AddListener(ClaimReward);
			unloadPopUpSignal.AddListener (DestroyWindow);

			view.Init ();
		}

		public override void OnRemove()
		{
			view.playNowSignal.RemoveListener(ClaimReward);
			unloadPopUpSignal.RemoveListener (DestroyWindow);
		}

		public void ClaimReward()
		{
			// The claimed flag is written before the network call, so it stays set even if the
			// update never calls back.
			PlayerPrefs.SetInt("IS_CONGRATULATIONS_CLAIMED", 1);
			player.IncreaseGems(50);
			networking.UpdatePlayer(player, RemoveWindow);

		}

		private void RemoveWindow(string result, object data)
		{
			playerDataUpdated.Dispatch ();
			Debug.Log ("REMOVE WINDOW");
			unloadPopUpSignal.Dispatch (view.popUpType);

			// The null check skips the invoke when no handler is assigned.
			if (LanteviaPluginView.Instance.OnVerifyStatus != null)
			{
				LanteviaPluginView.Instance.OnVerifyStatus.Invoke ();
			}
		}

		private void DestroyWindow(POPUP_TYPE type)
		{
			// UnloadPopUpSignal is shared by all popups, so only a matching type destroys this
			// object.
			if (type == this.view.popUpType)
			{
				GameObject.Destroy (this.gameObject);
			}
		}
	}
}
