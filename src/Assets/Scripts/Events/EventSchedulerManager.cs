using System;
using GameEvents;

namespace zalsario {
	// keeps the scheduled item, critter and boss events and their progress
	public class EventSchedulerManager : IEventScheduler {

		public int numberRequired { get; set; }
		public int progress { get; set; }
		public bool onEvent { get; set; }
		public string currentTraining { get; set; }

		public bool hasEvent { get; set; }
		public bool finishEvent { get; set; }

		public bool isBossEvent { get; set; }
		public bool isItemEvent { get; set; }
		public bool isCritterEvent { get; set; }

		public int itemEventsNum { get; set; }

		public DateTime itemEventTime { get; set; }
		public DateTime critterEventTime { get; set; }
		public DateTime bossEventTime { get; set; }
		public IModelGameEvent gameEventItem { get; set; }
		public IModelGameEvent gameEventBoss { get; set; }

		public void Reward() {
			finishEvent = progress >= numberRequired;
			onEvent = hasEvent = !finishEvent;
		}

		// an event is on until its time is past
		public bool CheckEventTime(Event_Type gameEvent, DateTime timeNow) {
			switch (gameEvent) {
			case Event_Type.ITEM:
				return isItemEvent && timeNow < itemEventTime;
			case Event_Type.CRITTER:
				return isCritterEvent && timeNow < critterEventTime;
			default:
				return isBossEvent && timeNow < bossEventTime;
			}
		}

		public int GetEventItemsNum() {
			return itemEventsNum;
		}

		// the item event's target is met when one of the critters fought at the event's region and stage
		public bool CheckItemEventTarget(int stage, int region, ICritter[] crittertype) {
			if (gameEventItem == null || crittertype == null || crittertype.Length == 0) {
				return false;
			}
			object eventRegion, eventStage;
			gameEventItem.eventParams.TryGetValue("region", out eventRegion);
			gameEventItem.eventParams.TryGetValue("stage", out eventStage);
			return Convert.ToInt32(eventRegion) == region && Convert.ToInt32(eventStage) == stage;
		}
	}
}
