using strange.extensions.mediation.impl;

namespace zalsario {
	public class EventSchedulerMediator : Mediator {
		[Inject] public EventSchedulerView view { get; set; }
		[Inject] public IEventScheduler eventScheduler { get; set; }
		[Inject] public CheckItemEvent checkItemEvent { get; set; }
		[Inject] public CheckBossEvent checkBossEvent { get; set; }

		public override void OnRegister() {
			checkItemEvent.AddListener(OnCheckItemEvent);
			checkBossEvent.AddListener(OnCheckBossEvent);
		}

		public override void OnRemove() {
			checkItemEvent.RemoveListener(OnCheckItemEvent);
			checkBossEvent.RemoveListener(OnCheckBossEvent);
		}

		void OnCheckItemEvent(IModelGameEvent gameEvent) {
			eventScheduler.gameEventItem = gameEvent;
			eventScheduler.isItemEvent = true;
			eventScheduler.itemEventsNum++;
		}

		void OnCheckBossEvent(IModelGameEvent gameEvent) {
			eventScheduler.gameEventBoss = gameEvent;
			eventScheduler.isBossEvent = true;
		}
	}
}
