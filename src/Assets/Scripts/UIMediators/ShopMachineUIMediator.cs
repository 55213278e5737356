/*
 * Forwards the shop machine view's local signals to the app-wide signals injected here. Each of
 * the view's four signals has a handler that re-dispatches the same arguments on the matching
 * injected signal, so the view never has to reference those global signals. OnRegister adds the
 * handlers and OnRemove removes the same method references, so a removed view leaves no listeners
 * attached to its signals.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ShopMachineUIMediator : Mediator
	{
		#region Injectables

		[Inject]
		public ShopMachineUIView view { get; set; }

		[Inject]
		public ShowCommonUISignal showCommonUISignal { get; set; }

		[Inject]
		public DisplayItemSignal displayItemSignal { get; set; }

		[Inject]
		public ShowAssistantSignal showAssistantSignal { get; set; }

		[Inject]
		public HideCommonUISignal hideCommonUISignal { get; set; }

		#endregion

		#region Override

		public override void OnRegister()
		{
			view.updateCommonUISignal.AddListener (UpdateCommonUI);
			view.displayItemSignal.AddListener(DisplayItem);
			view.showAssistantSignal.AddListener (ShowAssistant);
			view.hideCommonUISignal.AddListener (HideCommonUI);
		}
			
		public override void OnRemove()
		{
			view.updateCommonUISignal.RemoveListener (UpdateCommonUI);
			view.displayItemSignal.RemoveListener (DisplayItem);
			view.showAssistantSignal.RemoveListener (ShowAssistant);
			view.hideCommonUISignal.RemoveListener (HideCommonUI);
		}

		private void UpdateCommonUI(){
			showCommonUISignal.Dispatch ();
		}

		private void DisplayItem(string item){
			displayItemSignal.Dispatch (item);
		}

		private void ShowAssistant(string message, DIALOGUE_TYPE dType, ASSISTANT_POSITION assistantPos, ASSISTANT_NPC assistant){
			showAssistantSignal.Dispatch (message, dType, assistantPos, assistant);
		}

		private void HideCommonUI()
		{
			UnityEngine.Debug.Log ("HIDE COMMON UI!");
			hideCommonUISignal.Dispatch ();
		}

		#endregion
	}
}
