/*
 * Contract for a view that exposes a read-write context.
 */
using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
	public interface IContextView : IView
	{
		IContext context { get; set; }
	}
}
