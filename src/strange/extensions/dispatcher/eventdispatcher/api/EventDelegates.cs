namespace strange.extensions.dispatcher.eventdispatcher.api
{
	///Callback with no arguments
	public delegate void EmptyCallback();

	///Callback with a single IEvent argument
	public delegate void EventCallback(IEvent payload);
}
