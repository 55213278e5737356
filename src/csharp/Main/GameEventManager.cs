using System;
using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Game event manager.
	/// </summary>
	public class GameEventManager : IGameEventManager
	{

		/// <summary>
		/// Both signals are set by injection. The refresh and update methods dispatch on them, so
		/// they must be set before those run.
		/// </summary>
		[Inject]
		public GameEventAddedSignal gameEventAddedSignal
		{
			get;
			set;
		}

		[Inject]
		public GameEventRemovedSignal gameEventRemovedSignal
		{
			get;
			set;
		}

		public IList<IModelGameEvent> gameEvents
		{
			get;
			set;
		}

		/// <summary>
		/// The player data item.
		/// </summary>
		public ModelPlayerEventData playerEventData
		{
			get;
			set;
		}

		//turn this on if game server (sgs) game events are all set-up
		public static bool isEventsEnabled
		{
			get;
			set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="zalsario.GameEventManager"/> class.
		/// </summary>
		public GameEventManager()
		{
			gameEvents = new List <IModelGameEvent>();
			playerEventData = new ModelPlayerEventData();
		}

		/// <summary>
		/// Refreshs the game events.
		/// </summary>
		/// <param name="newGameEvents">New game events.</param>
		public void RefreshGameEvents (IList<IModelGameEvent> newGameEvents)
		{
			// Copies the caller's list so later changes to it are not seen here. Every event in
			// the new list is dispatched as added, and events replaced by the refresh get no
			// removed signal.
			gameEvents = new List<IModelGameEvent>(newGameEvents);
			for( int ctr = 0; ctr < gameEvents.Count; ++ctr)
			{
				gameEventAddedSignal.Dispatch(gameEvents[ctr]);
			}
		}

		/// <summary>
		/// Update all game events
		/// </summary>
		public void UpdateGameEvents(long currentTimeStamp)
		{ 
			// Walks backwards so RemoveAt does not shift the next element to be checked.
			for( int ctr = gameEvents.Count - 1; ctr >= 0; --ctr)
			{
				IModelGameEvent gameEvent = gameEvents[ctr];
				// The end time is parsed from text, so a non-numeric value throws and a null one
				// reads as 0 and expires at once. An event is kept while its end equals the
				// current timestamp.
				if( Convert.ToInt64(gameEvent.timeStampEnd) < currentTimeStamp)
				{
					gameEvents.RemoveAt(ctr);
					gameEventRemovedSignal.Dispatch(gameEvent);
				}
			}
		}

		/// <summary>
		/// Gets the active game event.
		/// </summary>
		/// <returns>The active game event.</returns>
		/// <param name="gameEventType">Game event type.</param>
		public IModelGameEvent[] GetActiveGameEvent(string gameEventType)
		{
			List<IModelGameEvent> events = new List<IModelGameEvent>();
			for( int ctr = 0; ctr < gameEvents.Count; ++ctr)
			{
				IModelGameEvent gameEvent = gameEvents[ctr];
				// Equals is called on the stored type, so an event with a null eventType throws.
				// The match is exact and case-sensitive.
				if( gameEvent.eventType.Equals(gameEventType))
				{
					events.Add(gameEvent);
				}
			}
			
			return events.ToArray();
		}

		/// <summary>
		/// Updates the player event data.
		/// </summary>
		public void UpdatePlayerEventData()
		{
		}
		
		/// <summary>
		/// Inserts the new player event data item.
		/// </summary>
		/// <param name="newDataItem">New data item.</param>
		public void InsertNewPlayerEventDataItem( ModelPlayerEventDataItem newDataItem )
		{
			// The array is copied, extended and replaced. Items with an eventId already present
			// are added again, not merged.
			List<ModelPlayerEventDataItem> dataItems = new List<ModelPlayerEventDataItem>(playerEventData.dataItems);
			dataItems.Add(newDataItem);
			playerEventData.dataItems = dataItems.ToArray();
		}

		/// <summary>
		/// Gets the player event data for event identifier.
		/// </summary>
		/// <returns>The player event data for event identifier.</returns>
		/// <param name="eventId">Event identifier.</param>
		public IModelPlayerEventDataItem GetPlayerEventDataForEventId( int eventId)
		{
			for( int ctr = 0; ctr < playerEventData.dataItems.Length; ++ctr)
			{
				ModelPlayerEventDataItem dataItem = playerEventData.dataItems[ctr];
				// Returns the first item whose id parses to eventId. A null id parses as 0.
				if( Convert.ToInt32(dataItem.eventId) == eventId)
				{
					return dataItem;
				}
			}
			return null;
		}

	}
}
