/*
 * Enums for analytics event recording outcomes, user gender and logging verbosity, each numbered
 * implicitly from zero.
 */
namespace Analytics
{
public enum EventRecordStatus
{
	Failed,
	Recorded,
	UniqueCountExceeded,
	ParamsCountExceeded,
	LogCountExceeded,
	LoggingDelayed
}

public enum UserGender
{
	None,
	Male,
	Female
}

public enum LogLevel
{
	None,
	CriticalOnly,
	Debug,
	All
}

}
