/*
 * Maps the injected popup type to a prefab name and logs a show event for six of the nine handled
 * types. It then loads and instantiates that prefab under the context view from a coroutine.
 * Execute only picks the name, and the coroutine on the routine runner does the loading, so
 * strAssetName must be set before the coroutine reads it. Every type except the two error popups
 * is stored as NetworkErrorPopUpMediator.lastPopupType.
 */
using UnityEngine;
using strange.extensions.command.impl;
using System.Collections;

namespace zalsario
{
	public class InstantiatePopUpCommand : Command
	{
		[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public POPUP_TYPE type { get; set; }

		[Inject]
		public bool shouldDelay { get; set; }

		[Inject]
		public IGameEventMetricsManager metricsManager { get;set; }

		private string strAssetName;
		private GameObject goUI;
		private string folder = "Lantevia/prefabs/";

		public override void Execute()
		{
			// Leaving out the error types means lastPopupType keeps the last non-error popup even
			// after an error popup opens.
			if (type != POPUP_TYPE.NETWORK_ERROR && type != POPUP_TYPE.SUBSCRIPTION_ERROR) {
				NetworkErrorPopUpMediator.lastPopupType = type;
			}

			if (type == POPUP_TYPE.REGISTRATION) {
				strAssetName = "RegistrationPopup";
				metricsManager.RegisterActionByUser (GAME_EVENTS.RF_REGISTRATION_SHOW, string.Empty, 0.0f, string.Empty);
			}else if (type == POPUP_TYPE.VERIFICATION) {
				strAssetName = "VerificationPopup";
				metricsManager.RegisterActionByUser (GAME_EVENTS.RF_VERIFICATION_SHOW, string.Empty, 0.0f, string.Empty);
			}else if (type == POPUP_TYPE.JOIN_NOW){
				strAssetName = "JoinNowPopup";
				metricsManager.RegisterActionByUser (GAME_EVENTS.RF_SUBSCRIPTION_SHOW, string.Empty, 0.0f, string.Empty);
			}else if (type == POPUP_TYPE.CONGRATULATIONS) {
				strAssetName = "CongratulationsPopUp";
				metricsManager.RegisterActionByUser (GAME_EVENTS.RF_SUBSCRIPTION_SUCCESS, string.Empty, 0.0f, string.Empty);
			}
			else if (type == POPUP_TYPE.SUBSCRIPTION_ERROR){
				strAssetName = "SubscriptionErrorPopup";
			}else if (type == POPUP_TYPE.NETWORK_ERROR){
				strAssetName = "NetworkErrorPopup";
			}else if (type == POPUP_TYPE.MYSTERY_BOX){
				strAssetName = "MysteryBox";
				metricsManager.RegisterActionByUser (GAME_EVENTS.SHOW_MYSTERY_BOX, string.Empty, 0.0f, string.Empty);
			}
			else if (type == POPUP_TYPE.DAILY_REWARD){
				strAssetName = "DailyRewards";
				metricsManager.RegisterActionByUser (GAME_EVENTS.SHOW_DAILY_REWARD, string.Empty, 0.0f, string.Empty);
			}
      else if (type == POPUP_TYPE.INSUFFICIENT_LOAD)
      {
        strAssetName = "InsufficientLoadPopUp";
      }

			// A type with no branch leaves strAssetName unset, so the load path becomes the folder
			// alone.
			routineRunner.StartCoroutine(Instantiate());
		}

		private IEnumerator Instantiate()
		{
			if (shouldDelay)
			{
				// WaitForSeconds runs on scaled time, so while Time.timeScale is 0 this delay
				// never finishes.
				yield return new WaitForSeconds (2.0f);
			}
			Debug.Log ("SHOW POPUP: " + strAssetName);
			// The path is the folder plus the name, e.g. "Lantevia/prefabs/" + "DailyRewards"
			// gives "Lantevia/prefabs/DailyRewards".
			goUI = (GameObject)GameObject.Instantiate(Resources.Load(folder+strAssetName));
			// Assigning transform.parent directly keeps the prefab's world position and does not
			// reset it to a local one.
			goUI.transform.parent = contextView.transform;
		}
	}

}
