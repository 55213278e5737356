/*
 * Two callback shapes for events: one takes a CEvent and the other takes no argument.
 */
namespace UnionAssets.FLE
{
    public delegate void DataEventHandlerFunction(CEvent e);

    public delegate void EventHandlerFunction();
}
