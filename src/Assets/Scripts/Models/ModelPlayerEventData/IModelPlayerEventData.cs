/*
 * A player's name paired with that player's event data items.
 */
using UnityEngine;

namespace zalsario 
{
	public interface IModelPlayerEventData 
	{
		string playerName { get; set; }
		ModelPlayerEventDataItem[] dataItems { get; set; }
	}
}
