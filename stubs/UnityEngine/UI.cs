// Stand-in for Unity's UnityEngine.UI, .EventSystems and .Events namespaces: the scripts import them but use none of their types; one empty type in each keeps the namespace defined.

namespace UnityEngine.Events
{
    class EventsNamespace { }
}

namespace UnityEngine.UI
{
    class UINamespace { }
}

namespace UnityEngine.EventSystems
{
    class EventSystemsNamespace { }
}
