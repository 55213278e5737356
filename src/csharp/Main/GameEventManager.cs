using System;
using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Game event manager.
	/// </summary>
	public class GameEventManager : IGameEventManager
	{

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
			gameEvents = new List<IModelGameEvent>(newGameEvents);
			foreach (IModelGameEvent e in gameEvents) gameEventAddedSignal.Dispatch(e);
		}

		/// <summary>
		/// Update all game events
		/// </summary>
		public void UpdateGameEvents(long currentTimeStamp)
		{
			foreach (IModelGameEvent e in new List<IModelGameEvent>(gameEvents))
				if (Convert.ToInt64(e.timeStampEnd) < currentTimeStamp) { gameEvents.Remove(e); gameEventRemovedSignal.Dispatch(e); }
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
			playerEventData.dataItems = new List<ModelPlayerEventDataItem>(playerEventData.dataItems) { newDataItem }.ToArray();
		}

		/// <summary>
		/// Gets the player event data for event identifier.
		/// </summary>
		/// <returns>The player event data for event identifier.</returns>
		/// <param name="eventId">Event identifier.</param>
		public IModelPlayerEventDataItem GetPlayerEventDataForEventId( int eventId)
		{
			foreach (ModelPlayerEventDataItem item in playerEventData.dataItems)
				if (Convert.ToInt32(item.eventId) == eventId) return item;
			return null;
		}

	}
}
