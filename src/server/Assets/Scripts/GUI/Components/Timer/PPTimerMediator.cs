/*
 * Strange mediator that connects the timer view to app-wide signals. Show, hide and app-reset
 * signals are forwarded to view methods. The view's updateNotif is relayed outward as
 * UpdateScrollNotifSignal.
 */
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class PPTimerMediator : Mediator
	{
		public PPTimerMediator(){}
		
		[Inject]
		public PPTimerView view{get; set;}
		
		[Inject]
		public ShowPpTimerSignal showPpTimer{get;set;}
		
		[Inject]
		public HidePpTimerSignal hidePpTimer{get;set;}
		
		[Inject]
		public UpdateScrollNotifSignal updateScrollNotif{get;set;}
		
		[Inject]
		public ResetAppSignal resetAppSignal{get;set;}
		
		public override void OnRegister()
		{
			showPpTimer.AddListener(OnShowPpTimer);
			hidePpTimer.AddListener(OnHidePpTimer);
			view.updateNotif.AddListener(OnUpdateNotif);
			resetAppSignal.AddListener(OnResetPPTimerView);
		}
		
		/// <summary>
		/// Removes exactly the four listeners OnRegister added, so a removed view no longer gets
		/// show, hide or reset calls.
		/// </summary>
		public override void OnRemove()
		{
			showPpTimer.RemoveListener(OnShowPpTimer);
			hidePpTimer.RemoveListener(OnHidePpTimer);
			view.updateNotif.RemoveListener(OnUpdateNotif);
			resetAppSignal.RemoveListener(OnResetPPTimerView);
		}
		
		void OnUpdateNotif()
		{
			updateScrollNotif.Dispatch();
		}
		
		void OnShowPpTimer()
		{
			view.OnShowPpTimer();
		}
		
		void OnHidePpTimer()
		{
			view.OnHidePPTimer();
		}
		
		void OnResetPPTimerView()
		{
			view.OnApplicationReset();
		}
	}
}
