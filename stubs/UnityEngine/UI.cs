// Stand-in for Unity's UnityEngine.UI, .EventSystems and .Events namespaces: the scripts import them but call none of their types; these few keep them defined.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Button : Behaviour { public Events.UnityEvent onClick { get; } = new Events.UnityEvent(); }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { public static EventSystem current => Object.FindObjectOfType<EventSystem>(); }
}
