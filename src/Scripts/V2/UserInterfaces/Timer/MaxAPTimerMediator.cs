/*
 * Connects the max AP timer view to app-wide StrangeIoC signals. The show, hide and reset signals
 * go to matching view methods, and the view's updateNotif is passed on as UpdateScrollNotifSignal.
 * OnRegister hooks the player's onEnergyMaxUp event straight to the view so that it reloads its
 * countdown when max energy goes up. Everything attached in OnRegister is detached in OnRemove.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.framework.api;
using strange.framework.impl;
using strange.extensions.pool.api;

namespace zalsario {
	public class MaxAPTimerMediator : Mediator {
		[Inject] public MaxAPTimerView view { get; set; }
		[Inject] public ShowApTimerSignal showApTimer { get; set; }
		[Inject] public HideApTimerSignal hideApTimer { get; set; }
		[Inject] public UpdateScrollNotifSignal updateScrollNotif { get; set; }
		[Inject] public ResetAppSignal resetAppSignal { get; set; }
		[Inject] public IPlayer player { get; set; }

		public override void OnRegister ()
		{
			showApTimer.AddListener (OnShowMaxApTimer);
			hideApTimer.AddListener (OnHideMaxApTimer);
			view.updateNotif.AddListener (OnUpdateNotif);
			resetAppSignal.AddListener (OnResetMaxAPTimerView);

			// Subscribed directly rather than through a signal. The view's handler copies
			// maxAPBonusSecsRemaining into its countdown.
			player.onEnergyMaxUp += view.OnPlayerEnergyMaxUp;
		}

		public override void OnRemove ()
		{
			showApTimer.RemoveListener (OnShowMaxApTimer);
			hideApTimer.RemoveListener (OnHideMaxApTimer);
			view.updateNotif.RemoveListener (OnUpdateNotif);
			resetAppSignal.RemoveListener (OnResetMaxAPTimerView);

			player.onEnergyMaxUp -= view.OnPlayerEnergyMaxUp;
		}

		private void OnUpdateNotif(){
			updateScrollNotif.Dispatch ();
		}

		private void OnShowMaxApTimer(){
			view.OnShowMaxApTimer ();
		}

		private void OnHideMaxApTimer(){
			view.OnHideMaxApTimer ();
		}

		private void OnResetMaxAPTimerView(){
			// A reset saves the timer progress to PlayerPrefs first, just as pause and quit do.
			view.OnApplicationReset ();
		}

	}
}
