/*
 * Declares whether a callback takes no argument or one, or was not found.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public enum EventCallbackType
	{
		NO_ARGUMENTS,
		ONE_ARGUMENT,
		NOT_FOUND
	}
}
