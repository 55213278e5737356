// Stand-in for the OneSignal push SDK (no push service here): only the two types the game's OneSignalPlatform interface names.
using System.Collections.Generic;

public class OneSignal
{
	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
}
