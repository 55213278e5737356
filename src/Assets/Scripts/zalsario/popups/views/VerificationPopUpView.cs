using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class VerificationPopUpView : View
	{
		public POPUP_TYPE popUpType = POPUP_TYPE.VERIFICATION;
		public UIInput input;

		[Inject]
		public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }

		public Signal unloadWindowSignal = new Signal();

		internal void Init()
		{
			unloadPreloaderSignal.Dispatch ();
		}

		public void Submit()
		{
			LanteviaPluginView.Instance.CheckVerificationCode (input.value);
		}

		public void UnloadWindow()
		{
			unloadWindowSignal.Dispatch ();
		}
	}
}
