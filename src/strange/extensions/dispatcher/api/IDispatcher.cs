using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.api
{
	/// A basic Dispatcher interface that allows objects of any type to
	/// communicate via Actions using a two-event payload system; both freeform action and data.
	/// For an example, see the schema of IEvent.
	public interface IDispatcher
	{
		/// Dispatches an event with no data
		void Dispatch(object eventType);

		/// Dispatches an event with an attached data object
		void Dispatch(object eventType, object data);
	}
}
