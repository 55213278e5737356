using strange.extensions.mediation.impl;

namespace zalsario {
	public class EventSchedulerMediator : Mediator {
		[Inject] public EventSchedulerView view { get; set; }
		[Inject] public IEventScheduler eventScheduler { get; set; }
	}
}
