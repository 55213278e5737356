/*
 * Holds the assistant's hide, yes/no hide and display-item events and lets callers raise them;
 * GetHideEventLength counts hide subscribers, returning 0 when there are none.
 */
using UnityEngine;
using UtilitiesExtensions;

namespace zalsario
{
	public class Assistant : IAssistant {
		public AssistantMediator assistantMediator { get; set; }

		public event OnHideEvent HideEvent;
		public event OnHideEventWithYesNo HideYesNoEvent;
		public event OnDisplayItemEvent DisplayItemEvent;

		public void CallHideEvent()
		{
			HideEvent.Raise();
		}

		public void CallHideYesNoEvent( bool accept ){
			HideYesNoEvent(accept);
		}

		public void CallDisplayItemEvent()
		{
			DisplayItemEvent.Raise();
		}

		public int GetHideEventLength()
		{
			if(HideEvent != null)
			{
				return HideEvent.GetInvocationList().Length;
			}
			return 0;
		}
	}
}
