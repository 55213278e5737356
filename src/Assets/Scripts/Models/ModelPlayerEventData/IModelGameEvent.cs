/*
 * One game event: id, name and type, string-keyed parameters, start and end timestamps stored as
 * strings, a banner URL and a destination.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario 
{
	public interface IModelGameEvent 
	{
		string eventId { get; set; }
		string eventName { get; set; }
		string eventType { get; set; }
		Dictionary<string, object> eventParams { get; set; }
		string timeStampStart { get; set; }
		string timeStampEnd { get; set; }
		string bannerUrl { get; set; }
		string destination { get; set; }
	}
}
