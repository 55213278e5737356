/*
 * Holds the list of game events and the player's event data. It updates events from a long
 * timestamp, replaces the whole list, and returns the active events of a given type. It also reads
 * or adds the player's data for a single event id.
 */
using System.Collections.Generic;

using GameEvents;
namespace zalsario 
{
	public interface IGameEventManager
	{
		IList<IModelGameEvent> gameEvents { get;set; }
		ModelPlayerEventData playerEventData { get; set; }

		void UpdateGameEvents (long currentTimeStamp);
		void RefreshGameEvents (IList<IModelGameEvent> newGameEvents);
		IModelGameEvent[] GetActiveGameEvent(string gameEventType);

		// Non-OMK
		void UpdatePlayerEventData();
		void InsertNewPlayerEventDataItem(ModelPlayerEventDataItem newDataItem);
		IModelPlayerEventDataItem GetPlayerEventDataForEventId(int eventId);
	}
}
