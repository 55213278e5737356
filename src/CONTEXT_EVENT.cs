/*
 * Declares the context event enum, whose only value is START.
 */
namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START
	}
}
