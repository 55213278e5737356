using strange.framework.api;

namespace strange.extensions.injector.api
{
	//A binder that allows each context to observe bindings from other contexts
	public interface ICrossContextInjectionBinder : IInjectionBinder, IInstanceProvider
	{
		/// <summary>
		/// Settable, so several contexts can share one binder by assigning the same instance.
		/// </summary>
		IInjectionBinder CrossContextBinder { get; set; }
	}
}
