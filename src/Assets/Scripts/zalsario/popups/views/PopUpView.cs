using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// what the registration plug-in's popups share: their type, the preloader hidden once shown, and their close
	public class PopUpView : View
	{
		public POPUP_TYPE popUpType;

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
