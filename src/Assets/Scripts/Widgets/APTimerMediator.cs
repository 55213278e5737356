using strange.extensions.mediation.impl;

namespace zalsario
{
	public class APTimerMediator : Mediator
	{
		public APTimerMediator(){}
		
		[Inject]
		public APTimerView view{get; set;}
		
		[Inject]
		public ShowApTimerSignal showApTimer{get;set;}
		
		[Inject]
		public HideApTimerSignal hideApTimer{get;set;}
		
		[Inject]
		public UpdateScrollNotifSignal updateScrollNotif{get;set;}
		
		[Inject]
		public ResetAppSignal resetAppSignal{get;set;}
		
		public override void OnRegister()
		{
			showApTimer.AddListener(OnShowApTimer);
			hideApTimer.AddListener(OnHideApTimer);
			view.updateNotif.AddListener(OnUpdateNotif);
			resetAppSignal.AddListener(OnResetAPTimerView);
		}
		
		public override void OnRemove()
		{
			showApTimer.RemoveListener(OnShowApTimer);
			hideApTimer.RemoveListener(OnHideApTimer);
			view.updateNotif.RemoveListener(OnUpdateNotif);
			resetAppSignal.RemoveListener(OnResetAPTimerView);
		}
		
		void OnUpdateNotif()
		{
			updateScrollNotif.Dispatch();
		}
		
		void OnShowApTimer()
		{
			view.OnShowApTimer();
		}
		
		void OnHideApTimer()
		{
			view.OnHideAPTimer();
		}
		
		void OnResetAPTimerView()
		{
			view.OnApplicationReset();
		}
	}
}
