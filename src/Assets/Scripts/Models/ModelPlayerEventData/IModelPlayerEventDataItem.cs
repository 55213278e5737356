/*
 * A player's data for one event: the event id and its string-keyed parameters.
 */
using System.Collections.Generic;

namespace zalsario 
{
	public interface IModelPlayerEventDataItem
	{
		string eventId { get; set; }
		Dictionary<string, object> eventParams { get; set; }
	}
}
