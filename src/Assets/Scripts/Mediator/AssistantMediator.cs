using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	// shows the assistant's dialogs and answers their callers through IAssistant's events
	public class AssistantMediator : Mediator
	{
		[Inject] public AssistantView view { get; set; }
		[Inject] public IAssistant assistant { get; set; }
		[Inject] public ShowAssistantSignal showAssistantSignal { get; set; }
		[Inject] public ShowYesNoAssistantSignal showYesNoAssistantSignal { get; set; }
		[Inject] public HideAssistantSignal hideAssistantSignal { get; set; }
		[Inject] public DisplayItemSignal displayItemSignal { get; set; }

		public override void OnRegister ()
		{
			assistant.assistantMediator = this;
			showAssistantSignal.AddListener (OnShowAssistant);
			showYesNoAssistantSignal.AddListener (OnShowYesNoAssistant);
			hideAssistantSignal.AddListener (OnHideAssistant);
			displayItemSignal.AddListener (view.OnDisplayItem);
			view.closeBtnSignal.AddListener (OnClickClose);
			view.yesBtnSignal.AddListener (OnClickYes);
			view.noBtnSignal.AddListener (OnClickNo);
			view.finItemDisplaySignal.AddListener (OnFinishedItemDisplay);
			OnHideAssistant ();
		}

		public override void OnRemove ()
		{
			showAssistantSignal.RemoveListener (OnShowAssistant);
			showYesNoAssistantSignal.RemoveListener (OnShowYesNoAssistant);
			hideAssistantSignal.RemoveListener (OnHideAssistant);
			displayItemSignal.RemoveListener (view.OnDisplayItem);
			view.closeBtnSignal.RemoveListener (OnClickClose);
			view.yesBtnSignal.RemoveListener (OnClickYes);
			view.noBtnSignal.RemoveListener (OnClickNo);
			view.finItemDisplaySignal.RemoveListener (OnFinishedItemDisplay);
		}

		void OnShowAssistant (string message, DIALOGUE_TYPE emotions, ASSISTANT_POSITION position, ASSISTANT_NPC npc)
		{
			view.assistantGO.SetActive (true);
			view.ChangeAssistantMessage (message, emotions, position, npc);
		}

		void OnShowYesNoAssistant (string message, DIALOGUE_TYPE emotions, ASSISTANT_POSITION position, ASSISTANT_NPC npc)
		{
			view.assistantGO.SetActive (true);
			view.ChangeAssistantYesNoMessage (message, emotions, position, npc);
		}

		void OnHideAssistant ()
		{
			view.assistantGO.SetActive (false);
		}

		void OnClickClose ()
		{
			OnHideAssistant ();
			assistant.CallHideEvent ();
		}

		void OnClickYes ()
		{
			OnHideAssistant ();
			assistant.CallHideYesNoEvent (true);
		}

		void OnClickNo ()
		{
			OnHideAssistant ();
			assistant.CallHideYesNoEvent (false);
		}

		void OnFinishedItemDisplay (GameObject itemDisplay)
		{
			Destroy (itemDisplay);
			assistant.CallDisplayItemEvent ();
		}
	}
}
