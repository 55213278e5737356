namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// A single event payload that fits neatly into the most
	/// commonly-used Action payload pattern.
	/// Mileage may vary, but this pattern comes up an awful lot.
	///
	/// For example, a breadcrumb provider may release Events
	/// that include the parameters:
	///   * `type` 		[EventType] POP, PUSH, GO_TO_ROOT, JUMP, GO_TO_TOP
	///   * `data` 		[Crumb] A single crumb packaged up as an object FYI: we've 
	///   				made very little use of this throughout the examples. It's
	///   				largely a matter of personal and community preference as to when to
	///   				have an additional data param and when to make it part of the event.
	///   * `target` 	[IEventDispatcher] Always handy to know who's talking to you
	///   
	/// The options are limitless.
	public interface IEvent
	{
		/// Event.type should, in general, be object or string.
		/// The pattern IEgg adaopts is that Event.type uniquely identifies
		/// how the event is received.
		object type{ get; set; }

		/// <summary>
		/// Settable, so the target can be reassigned after the event is created.
		/// </summary>
		IEventDispatcher target{ get; set; }	//The IEventDispatcher that emits the event
		/// <summary>
		/// Typed as object, so a handler must cast it back to the sender's type; a wrong cast
		/// throws.
		/// </summary>
		object data{ get; set; }				//Optional argument allows the user to include a single data point as part of the event.
	}
}
