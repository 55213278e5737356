/*
 * Tracks timed game events. It keeps progress toward a required count and flags for whether an
 * event exists, is running or is finished. It records the kind of event (boss, item or critter),
 * the time set for each kind, and the event models for item and boss events.
 */
using UnityEngine;
using System;

namespace zalsario {
	public interface IEventScheduler {

		int numberRequired { get; set; }
		int progress { get; set; }
		bool onEvent { get; set; }
		string currentTraining { get; set; }

		bool hasEvent { get; set; }
		bool finishEvent { get; set; }

		bool isBossEvent{ get; set;}
		bool isItemEvent{ get; set;}
		bool isCritterEvent { get; set; }

		int itemEventsNum { get; set; }

		void Reward();
		/// <summary>
		/// The current time is passed in, so the caller decides which clock the check uses.
		/// </summary>
		bool CheckEventTime(GameEvents.Event_Type gameEvent, DateTime timeNow);
		int GetEventItemsNum();
		
		DateTime itemEventTime { get; set;}
		DateTime critterEventTime { get; set; }
		DateTime bossEventTime { get; set; }
		bool CheckItemEventTarget(int stage, int region, ICritter[] crittertype);
		IModelGameEvent gameEventItem { get; set; }
		IModelGameEvent gameEventBoss { get; set; }
	}
}
