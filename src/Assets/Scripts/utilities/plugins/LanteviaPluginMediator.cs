using strange.extensions.mediation.impl;

namespace zalsario
{
	// hands the registration plug-in's requests on to the game's signals
	public class LanteviaPluginMediator : Mediator
	{
		[Inject] public LanteviaPluginView view { get; set; }
		[Inject] public LoadPopUpSignal loadPopUpSignal { get; set; }
		[Inject] public UnloadPopUpSignal unloadPopUpSignal { get; set; }
		[Inject] public ShowAssistantSignal showAssistantSignal { get; set; }
		[Inject] public LoadPreloaderSignal loadPreloaderSignal { get; set; }
		[Inject] public UnloadPreloaderSignal unloadPreloaderSignal { get; set; }
		[Inject] public EnableViewSignal enableViewSignal { get; set; }
		[Inject] public EnterSceneTransitionSignal enterSceneTransitionSignal { get; set; }

		public override void OnRegister ()
		{
			view.loadPopup.AddListener (loadPopUpSignal.Dispatch);
			view.unloadPopup.AddListener (unloadPopUpSignal.Dispatch);
			view.showAssistantSignal.AddListener (showAssistantSignal.Dispatch);
			view.loadPreloader.AddListener (loadPreloaderSignal.Dispatch);
			view.unloadPreloader.AddListener (unloadPreloaderSignal.Dispatch);
			view.enableViewSignal.AddListener (enableViewSignal.Dispatch);
			view.enterSceneTransitionSignal.AddListener (enterSceneTransitionSignal.Dispatch);
			view.Init ();
		}

		public override void OnRemove ()
		{
			view.loadPopup.RemoveListener (loadPopUpSignal.Dispatch);
			view.unloadPopup.RemoveListener (unloadPopUpSignal.Dispatch);
			view.showAssistantSignal.RemoveListener (showAssistantSignal.Dispatch);
			view.loadPreloader.RemoveListener (loadPreloaderSignal.Dispatch);
			view.unloadPreloader.RemoveListener (unloadPreloaderSignal.Dispatch);
			view.enableViewSignal.RemoveListener (enableViewSignal.Dispatch);
			view.enterSceneTransitionSignal.RemoveListener (enterSceneTransitionSignal.Dispatch);
		}
	}
}
