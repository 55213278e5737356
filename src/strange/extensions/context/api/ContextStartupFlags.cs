using System;

namespace strange.extensions.context.api
{
	/// <summary>
	/// MANUAL_MAPPING | MANUAL_LAUNCH equals 3; AUTOMATIC, being zero, means no flags set.
	/// </summary>
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC			= 0,		//Context may automap itself, but it does the minimal amount necessary (DEFAULT)
		MANUAL_MAPPING		= 1,
		MANUAL_LAUNCH		= 2
	}
}
