/*
 * Contract for an assistant character view. It holds its mediator and raises hide, yes/no hide and
 * display-item events through the matching Call methods.
 */
using UnityEngine;

namespace zalsario
{
    public interface IAssistant
    {
        AssistantMediator assistantMediator
        {
            get;
            set;
        }

        event OnHideEvent HideEvent;
        event OnHideEventWithYesNo HideYesNoEvent;
        event OnDisplayItemEvent DisplayItemEvent;

        void CallHideEvent();
        void CallHideYesNoEvent(bool accept);
        void CallDisplayItemEvent();

        int GetHideEventLength();
    }
}
