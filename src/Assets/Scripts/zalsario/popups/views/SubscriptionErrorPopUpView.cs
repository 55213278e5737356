using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class SubscriptionErrorPopUpView : View
	{
		public POPUP_TYPE popUpType = POPUP_TYPE.SUBSCRIPTION_ERROR;

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

		public Signal unloadWindowSignal = new Signal();

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void UnloadWindow()
		{
			unloadWindowSignal.Dispatch ();
		}
	}
}
